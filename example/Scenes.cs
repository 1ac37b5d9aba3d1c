// The game's build list for the stand-in engine: each scene's objects with their components and field
// values, made as the engine would on a load. Art (textures, clips, font) is plain named placeholders.
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public static class Scenes
{
    public static readonly (string name, System.Action build)[] BuildList =
    {
        ("menu", Menu),
        ("player1", () => Players(1)),
        ("player2", () => Players(2)),
        ("player3", () => Players(3)),
        ("player4", () => Players(4)),
    };

    // Starts a run in the named scene; false when the build list has none of that name
    public static bool Start(string scene)
    {
        int index = System.Array.FindIndex(BuildList, s => s.name == scene);
        if (index >= 0) Engine.Start(index, BuildList);
        return index >= 0;
    }

    static void Menu()
    {
        var skin = new FlexibleUIData
        {
            name = "skin",
            buttonColorBlock = new ColorBlock { normalColor = new Color(0.2f, 0.6f, 0.2f, 1), highlightedColor = new Color(0.4f, 0.8f, 0.4f, 1) },
            imageColor = new Color(0, 0, 0, 0.8f),
            sliderColorBlock = new ColorBlock { normalColor = new Color(0.8f, 0.8f, 0.2f, 1), highlightedColor = new Color(1, 1, 0.4f, 1) },
            font = new Font { name = "menu font" },
            textColor = new Color(1, 1, 1, 1),
        };
        var levelLoop = new AudioClip { name = "level loop" };

        var menu = new GameObject("menu");
        menu.AddComponent<CanvasGroup>();
        var music = menu.AddComponent<AudioSource>();
        music.clip = new AudioClip { name = "menu music" };
        music.loop = true;
        music.Play();
        var playMusic = menu.AddComponent<PlayMusic>();
        playMusic.titleMusic = music.clip;
        playMusic.levelMusic = levelLoop;
        var panels = menu.AddComponent<ShowPanels>();
        menu.AddComponent<DontDestroy>();

        var cover = Child(menu, "cover image");
        var options = menu.AddComponent<StartOptions>();
        options.menuSettingsData = new MenuSettings { name = "menu settings", menuFadeTime = 1, sceneChangeFadeColor = new Color(0, 0, 0, 1), nextSceneIndex = 1, musicLoopToChangeTo = levelLoop };
        options.fadeImage = cover.AddComponent<Image>();
        options.fadeOutImageCanvasGroup = cover.AddComponent<CanvasGroup>();
        options.fadeOutImageCanvasGroup.alpha = 0;

        var panel = panels.menuPanel = Child(menu, "menu panel");
        panel.AddComponent<Image>();
        Skin<FlexibleUIImage>(panel, skin);
        var startButton = Button(panel, "start button", skin);
        panel.AddComponent<MenuObject>().firstSelectedObject = startButton;
        Label(startButton, "Start", skin);
        var title = Label(panel, "Defend the family", skin);
        title.useMainFont = false;
        title.GetComponent<Text>().font = new Font { name = "title font" };
        var mixer = new AudioMixer { name = "mixer" };
        foreach (var name in new[] { "music slider", "effects slider" })
        {
            var slider = Child(panel, name);
            slider.AddComponent<Slider>();
            Skin<FlexibleUISlider>(slider, skin);
            slider.AddComponent<SetAudioLevels>().mainMixer = mixer;
        }
        Button(panel, "quit button", skin).AddComponent<QuitApplication>();
    }

    static void Players(int count)
    {
        var cornerR = new GameObject("corner R");
        cornerR.transform.position = new Vector3(10, 0, 10);
        var cornerL = new GameObject("corner L");
        cornerL.transform.position = new Vector3(-10, 0, -10);

        var cameras = new Camera[count];
        for (int i = 0; i < count; i++)
        {
            var player = new GameObject("player " + (i + 1)) { tag = "Human" };
            player.transform.position = new Vector3(3 * i, 0, 0);
            var human = player.AddComponent<Human>();
            human.delimR = cornerR;
            human.delimL = cornerL;
            var animator = player.AddComponent<Animator>();
            player.AddComponent<AudioSource>();
            if (i % 2 == 0)
            {
                var move = player.AddComponent<move1>();
                move.delimR = cornerR;
                move.delimL = cornerL;
                move.anim = animator;
            }
            else
            {
                var move = player.AddComponent<move2>();
                move.delimR = cornerR;
                move.delimL = cornerL;
                move.anim = animator;
            }
            var camera = new GameObject("camera " + (i + 1));
            cameras[i] = camera.AddComponent<Camera>();
            camera.AddComponent<CameraPosition>().PersoP = player;
        }

        var spawner = new GameObject("spawner").AddComponent<Inst>();
        spawner.delimR = cornerR;
        spawner.delimL = cornerL;
        spawner.num_player = count;
        spawner.mosquitos = Enemy<Mosquito>("mosquito", "buzz");
        spawner.mosquitos.GetComponent<Mosquito>().speed = 0.03f;
        spawner.cockroach = Enemy<Cockroach>("cockroach", "scuttle");
        spawner.lizard = Engine.Prefab(new GameObject("lizard") { tag = "lizard" });

        var bar = new GameObject("health bar");
        var healthBar = bar.AddComponent<HealthBar>();
        healthBar.on = new Texture2D { name = "on" };
        healthBar.off = new Texture2D { name = "off" };
        for (int i = 0; i < 10; i++) Child(bar, "segment " + i).AddComponent<Renderer>();

        var score = new GameObject("score") { tag = "scoreText" };
        score.AddComponent<Text>();
        score.AddComponent<Score>();

        var manager = new GameObject("game manager").AddComponent<GameManager>();
        manager.GO = new GameObject("game over panel");
        var menuButton = Child(manager.GO, "menu button");
        menuButton.AddComponent<Button>();
        Child(manager.GO, "quit button").AddComponent<Button>();
        manager.GO.AddComponent<MenuObject>().firstSelectedObject = menuButton;
        manager.GO.SetActive(false);

        var split = new GameObject("split screen").AddComponent<ScriptSplitScreenManagement>();
        split.nombreDeJoueur = count;
        split.camerasPlayer = cameras;

        RenderSettings.skybox = new Material { name = "skybox" };
        new GameObject("sky").AddComponent<SkyProcess>();
    }

    static GameObject Child(GameObject parent, string name)
    {
        var child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }

    static T Skin<T>(GameObject target, FlexibleUIData skin) where T : FlexibleUI, new()
    {
        var flexible = target.AddComponent<T>();
        flexible.flexibleUIData = skin;
        return flexible;
    }

    static GameObject Button(GameObject parent, string name, FlexibleUIData skin)
    {
        var button = Child(parent, name);
        button.AddComponent<Button>();
        Skin<FlexibleUIButton>(button, skin);
        return button;
    }

    static FlexibleUIText Label(GameObject parent, string text, FlexibleUIData skin)
    {
        var label = Child(parent, text);
        label.AddComponent<Text>().text = text;
        return Skin<FlexibleUIText>(label, skin);
    }

    // A prefab: an asset outside the scene, that Inst copies into it
    static GameObject Enemy<T>(string tag, string sound) where T : Insect, new()
    {
        var enemy = Engine.Prefab(new GameObject(tag) { tag = tag });
        enemy.AddComponent<T>();
        enemy.AddComponent<AudioSource>().clip = new AudioClip { name = sound };
        return enemy;
    }
}
