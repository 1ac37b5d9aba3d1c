// One test a job of the game (shared/JOBS.md), through its scripts as the start program joins them:
// the example's scenes on the stand-in engine, steps and clicks as typed at the start program.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The tests share static state between scenes, such as Time.timeScale, Human.GetHealth() and
/// EventSystemChecker.menuEventSystem, so parallel runs are turned off at assembly level and each
/// test restarts its scene through Play.
/// </summary>
public class JobTests
{
    /// <summary>
    /// Returns the first active component of type T and throws if none is active, so a missing
    /// script fails the test at the lookup.
    /// </summary>
    static T Find<T>() => Engine.ActiveComponents().OfType<T>().First();

    /// <summary>
    /// Matches the exact object name and throws when no active object has it; when several share a
    /// name, only the first is returned.
    /// </summary>
    static GameObject Named(string name) => Engine.ActiveObjects().First(o => o.name == name);

    /// <summary>
    /// Tests index into this array, for example Tagged("mosquito")[0], so they rely on the order in
    /// which it returns the objects.
    /// </summary>
    static GameObject[] Tagged(string tag) => GameObject.FindGameObjectsWithTag(tag);

    /// <summary>
    /// Fails at once if the scene will not start, then feeds each line to Host.Step in order:
    /// clicks such as "click Quit", key names, or repeat counts such as "*29".
    /// </summary>
    static void Play(string scene, params string[] lines)
    {
        Assert.True(Scenes.Start(scene));
        foreach (var line in lines) Host.Step(line);
    }

    // The scene once the enemies have started, standing still so that only the scripts under test
    // move them
    static void Frozen(string scene)
    {
        // The speeds are zeroed only after these two steps, so the insects already exist when the
        // loop below runs.
        Play(scene, "*2");
        foreach (var insect in Engine.ActiveComponents().OfType<Insect>()) insect.speed = 0;
    }

    // A mosquito comes within one unit of the player, then is away for a frame
    static void Bite(GameObject player)
    {
        // An offset of 0.5 on y puts the first mosquito within one unit of the player, which
        // counts as a bite.
        Tagged("mosquito")[0].transform.position = player.transform.position + new Vector3(0, 0.5f, 0);
        Host.Step("*2");
    }

    [Fact]
    public void StartTheGameFromTheMenu()
    {
        // After the click and 29 more steps, the fade is about halfway: the menu music volume and
        // the cover image alpha both sit between 0.45 and 0.55. After 60 more steps, build index 1
        // is active, the menu panel is hidden, and "level loop" is playing at full volume.
        Play("menu", "click StartButtonClicked", "*29");
        var music = Named("menu").GetComponent<AudioSource>();
        Assert.InRange(music.volume, 0.45f, 0.55f);
        Assert.InRange(Named("cover image").GetComponent<CanvasGroup>().alpha, 0.45f, 0.55f);
        Host.Step("*60");
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.False(Find<ShowPanels>().menuPanel.activeSelf);
        Assert.Equal(("level loop", 1f, true), (music.clip.name, music.volume, music.isPlaying));
    }

    [Fact]
    public void StartTheGameInTheMenusOwnScene()
    {
        Play("menu");
        // A next scene index of 0 keeps the game in the menu's scene. Here the menu's own
        // CanvasGroup fades instead of the cover image, and the scene is still "menu" after 89
        // steps.
        Find<StartOptions>().menuSettingsData.nextSceneIndex = 0;
        Host.Step("click StartButtonClicked");
        Host.Step("*29");
        Assert.InRange(Named("menu").GetComponent<CanvasGroup>().alpha, 0.45f, 0.55f);
        Host.Step("*60");
        var music = Named("menu").GetComponent<AudioSource>();
        Assert.Equal(("menu", false), (SceneManager.GetActiveScene().name, Find<ShowPanels>().menuPanel.activeSelf));
        Assert.Equal(("level loop", 1f, true), (music.clip.name, music.volume, music.isPlaying));

        Play("menu");
        Find<StartOptions>().menuSettingsData.nextSceneIndex = 0;
        // With no loop to change to, the "menu music" clip keeps playing at full volume.
        Find<StartOptions>().menuSettingsData.musicLoopToChangeTo = null;
        Host.Step("click StartButtonClicked");
        Host.Step("*90");
        music = Named("menu").GetComponent<AudioSource>();
        Assert.Equal(("menu music", 1f, true), (music.clip.name, music.volume, music.isPlaying));
    }

    [Fact]
    public void MusicAndEffectsVolume()
    {
        // The slider values reach the mixer's "musicVol" and "sfxVol" parameters unchanged: -20
        // and -7.5.
        Play("menu", "click SetMusicLevel -20", "click SetSfxLevel -7.5");
        var mixer = Find<SetAudioLevels>().mainMixer;
        mixer.GetFloat("musicVol", out float music);
        mixer.GetFloat("sfxVol", out float effects);
        Assert.Equal((-20f, -7.5f), (music, effects));
    }

    [Fact]
    public void Quit()
    {
        // Quit is checked from both the menu and a game scene, reading Engine.hasQuit after each
        // click.
        Play("menu", "click Quit");
        Assert.True(Engine.hasQuit);
        Play("player1", "click Quit");
        Assert.True(Engine.hasQuit);
    }

    [Fact]
    public void SkinTheUiFromOneDataAsset()
    {
        Play("menu");
        // The data asset is taken from the first FlexibleUIButton. Every element below is compared
        // against that same asset, so one asset skins buttons, panel images, sliders and text
        // alike.
        var skin = Find<FlexibleUIButton>().flexibleUIData;
        Assert.Equal(skin.buttonColorBlock, Named("start button").GetComponent<Button>().colors);
        Assert.Equal(skin.imageColor, Named("menu panel").GetComponent<Image>().color);
        Assert.Equal(skin.sliderColorBlock, Named("music slider").GetComponent<Slider>().colors);
        var label = Named("Start").GetComponent<Text>();
        Assert.Equal((skin.textColor, skin.font), (label.color, label.font));
        // Single requires exactly one text with useMainFont off. It keeps the skin's colour but
        // uses its own font, named "title font".
        var title = Engine.ActiveComponents().OfType<FlexibleUIText>().Single(t => !t.useMainFont).GetComponent<Text>();
        Assert.Equal((skin.textColor, "title font"), (title.color, title.font.name));
    }

    [Fact]
    public void KeyboardSelectionInMenus()
    {
        // The static field outlives scene loads, so it is cleared here so that no event system
        // from an earlier test carries over.
        EventSystemChecker.menuEventSystem = null;
        Play("menu");
        // Nothing is selected on the menu at start.
        Assert.Null(Find<EventSystem>().currentSelectedGameObject);

        Frozen("player1");
        var events = Find<EventSystem>();
        // Ten bites take health from 10 to 0, which ends the game. Keyboard focus must then land
        // on "menu button".
        for (int i = 0; i < 10; i++) Bite(Named("player 1"));
        Assert.Equal("menu button", events.currentSelectedGameObject.name);
        Host.Step("click GoToMenu");
        // Going back to the menu brings up a different EventSystem instance rather than reusing
        // the game's one.
        Assert.NotSame(events, Find<EventSystem>());
    }

    [Fact]
    public void WalkAndTurn()
    {
        // Ten steps forward leave each player at z = 2.
        Play("player2", "UpArrow *10", "Z *10");
        Assert.Equal(2f, Named("player 1").transform.position.z, 3);
        var player2 = Named("player 2");
        Assert.Equal(2f, player2.transform.position.z, 3);
        // Nine turning steps with both turn keys reverse each player's heading. A single forward
        // step with both keys then takes z from 2 to 1.8, which is 0.2 per step.
        Host.Step("D LeftArrow *9");
        Host.Step("Z UpArrow");
        Assert.Equal(1.8f, player2.transform.position.z, 3);
        Assert.Equal(1.8f, Named("player 1").transform.position.z, 3);
        Assert.Equal("Walking", player2.GetComponent<Animator>().lastTrigger);
        // On a step with no keys pressed, the walking trigger gives way to "Init".
        Host.Step("");
        Assert.Equal("Init", player2.GetComponent<Animator>().lastTrigger);
    }

    [Fact]
    public void SwatMosquitoes()
    {
        Frozen("player2");
        var mosquitoes = Tagged("mosquito");
        var near = new Vector3(0, 1.5f, 0);
        // Three mosquitoes are placed: one right by a player at height 1.5, one at x = 3 at the
        // same height, and one at ground level 2.5 units out along z.
        mosquitoes[0].transform.position = near;
        mosquitoes[1].transform.position = new Vector3(3, 1.5f, 0);
        mosquitoes[2].transform.position = new Vector3(0, 0, 2.5f);
        // Both players swat in one step. The first two mosquitoes are knocked elsewhere but keep
        // height 1.5, while the ground-level one stays put.
        Host.Step("N F");
        Assert.NotEqual(near, mosquitoes[0].transform.position);
        Assert.NotEqual(new Vector3(3, 1.5f, 0), mosquitoes[1].transform.position);
        Assert.All(mosquitoes.Take(2), m => Assert.Equal(1.5f, m.transform.position.y));
        Assert.Equal(new Vector3(0, 0, 2.5f), mosquitoes[2].transform.position);
        Assert.Equal("Kapa", Named("player 2").GetComponent<Animator>().lastTrigger);
    }

    [Fact]
    public void ClapAwayLizardsAndCockroaches()
    {
        Frozen("player2");
        var lizards = Tagged("lizard");
        var cockroaches = Tagged("cockroach");
        // Player 1's clap with M lifts both the lizard in front at z 1.5 and the cockroach behind
        // at z -1.5 to a height of 100.
        lizards[0].transform.position = new Vector3(0, 0, 1.5f);
        cockroaches[0].transform.position = new Vector3(0, 0, -1.5f);
        Host.Step("M");
        Assert.Equal((100f, 100f), (lizards[0].transform.position.y, cockroaches[0].transform.position.y));
        Assert.Equal("Clapping", Named("player 1").GetComponent<Animator>().lastTrigger);

        // For the clap with G around x = 3, the lizard and the cockroach at z 0.3 are lifted. The
        // lizard goes to a fixed position, while the cockroach at z -1.5 is left untouched.
        lizards[1].transform.position = new Vector3(3, 0, 1.5f);
        cockroaches[1].transform.position = new Vector3(3, 0, 0.3f);
        cockroaches[2].transform.position = new Vector3(3, 0, -1.5f);
        Host.Step("G");
        Assert.Equal(new Vector3(9.4f, 100, 23), lizards[1].transform.position);
        Assert.Equal(100f, cockroaches[1].transform.position.y);
        Assert.Equal(new Vector3(3, 0, -1.5f), cockroaches[2].transform.position);
    }

    [Fact]
    public void SpawnTheEnemies()
    {
        // After one step there are four of each kind. Mosquitoes sit at height 1.5, and
        // cockroaches and lizards at 100, all within ±10 on x and z.
        Play("player1", "");
        foreach (var (tag, height) in new[] { ("mosquito", 1.5f), ("cockroach", 100f), ("lizard", 100f) })
        {
            var enemies = Tagged(tag);
            Assert.Equal(4, enemies.Length);
            Assert.All(enemies, e => Assert.Equal(height, e.transform.position.y));
            Assert.All(enemies, e => Assert.InRange(e.transform.position.x, -10, 10));
            Assert.All(enemies, e => Assert.InRange(e.transform.position.z, -10, 10));
        }
    }

    [Fact]
    public void MosquitoesHunt()
    {
        Play("player2", "");
        var mosquito = Tagged("mosquito")[0];
        mosquito.transform.position = new Vector3(7, 0, 0);
        float speed = mosquito.GetComponent<Mosquito>().speed;
        Host.Step("");
        // In one step a mosquito at (7, 0, 0) moves exactly one speed along -x, so x becomes 7 -
        // speed.
        Assert.Equal(7 - speed, mosquito.transform.position.x, 4);

        // Once no object is tagged Human, the mosquito instead rises by its speed on y, from 0.2
        // to 0.2 + speed.
        foreach (var player in Tagged("Human")) player.tag = "Untagged";
        mosquito.transform.position = new Vector3(0, 0.2f, 5);
        Host.Step("");
        Assert.Equal(0.2f + speed, mosquito.transform.position.y, 4);
    }

    [Fact]
    public void CockroachesHunt()
    {
        Play("player2", "");
        var cockroach = Tagged("cockroach")[0];
        cockroach.transform.position = new Vector3(7, 0, 0);
        // food of its second tag, farther than the nearest Human
        var lizard = Tagged("lizard")[0];
        lizard.tag = "lezard";
        lizard.transform.position = new Vector3(7, 0, 10);
        Host.Step("");
        // A cockroach's speed is 0.05, so one step from x = 7 lands on 6.95.
        Assert.Equal(0.05f, cockroach.GetComponent<Cockroach>().speed);
        Assert.Equal(6.95f, cockroach.transform.position.x, 4);
        // The lizard's tag is restored before the Humans are untagged, so the next step has only
        // that food to go to. The cockroach then moves differently from its earlier step and stays
        // on the ground at y = 0.
        lizard.tag = "lizard";

        foreach (var player in Tagged("Human")) player.tag = "Untagged";
        Host.Step("");
        Assert.NotEqual(6.9f, cockroach.transform.position.x);
        Assert.Equal(0f, cockroach.transform.position.y);
    }

    [Fact]
    public void InsectsSpeedUp()
    {
        // Frozen sets every insect to speed 0. After 1200 steps the first insect is back at 0.005,
        // while the second, set to 0.4, still reads 0.4.
        Frozen("player1");
        var insects = Engine.ActiveComponents().OfType<Insect>().ToArray();
        // the fast cockroach wanders high above the players, not to bite them
        Named("player 1").tag = "Untagged";
        insects[1].speed = 0.4f;
        Host.Step("*1200");
        Assert.Equal(0.005f, insects[0].speed);
        Assert.Equal(0.4f, insects[1].speed);
    }

    [Fact]
    public void BitesAndHealing()
    {
        Frozen("player1");
        var player = Named("player 1");
        // The spawner is moved onto the player before health is first read as 10.
        Named("spawner").transform.position = player.transform.position;
        Host.Step("");
        Assert.Equal(10, Human.GetHealth());
        var mosquito = Tagged("mosquito")[0];
        Bite(player);
        // The bite costs one point, and the mosquito is found back at height 1.5 afterwards.
        Assert.Equal((9, 1.5f), (Human.GetHealth(), mosquito.transform.position.y));
        // Healing comes between 1197 and 1202 steps after the bite. Bite takes 2 steps, so the
        // health is still 9 after 1195 more steps and back to 10 after 5 further steps.
        Host.Step("*1195");
        Assert.Equal(9, Human.GetHealth());
        Host.Step("*5");
        Assert.Equal(10, Human.GetHealth());
    }

    [Fact]
    public void HealthBar()
    {
        Frozen("player1");
        // The health bar is read as ten segments named "segment 0" to "segment 9", each showing an
        // "on" or "off" texture.
        var segments = Enumerable.Range(0, 10).Select(i => Named("segment " + i).GetComponent<Renderer>().material).ToArray();
        Assert.Equal(new[] { "on", "off", "off" }, segments.Take(3).Select(s => s.mainTexture.name));
        Bite(Named("player 1"));
        Assert.Equal(new[] { "on", "off" }, segments.Take(2).Select(s => s.mainTexture.name));
    }

    [Fact]
    public void Score()
    {
        // After 150 steps, the score label reads "2".
        Play("player1", "*150");
        Assert.Equal("2", Named("score").GetComponent<Text>().text);
    }

    [Fact]
    public void GameOver()
    {
        Frozen("player1");
        // Nine bites leave one point, and the game-over object stays hidden. The tenth bite brings
        // health to 0, shows it, and stops time.
        for (int i = 0; i < 9; i++) Bite(Named("player 1"));
        Assert.False(Find<GameManager>().GO.activeSelf);
        Bite(Named("player 1"));
        Assert.Equal(0, Human.GetHealth());
        Assert.True(Find<GameManager>().GO.activeSelf);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void PauseAndResume()
    {
        // Pause sets the time scale to 0, and OnPlay sets it back to 1.
        Play("player1", "", "click Pause");
        Assert.Equal(0, Time.timeScale);
        Host.Step("click OnPlay");
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void ChangeScene()
    {
        // Each button method must load its own scene and leave the old GameManager inactive.
        var methods = new[] { ("GoToScenePlayer1", "player1"), ("GoToScenePlayer2", "player2"), ("GoToScenePlayer3", "player3"), ("GoToScenePlayer4", "player4"), ("GoToMenu", "menu") };
        foreach (var (method, scene) in methods)
        {
            Play("player1");
            var manager = Find<GameManager>();
            Host.Step("click " + method);
            Assert.Equal(scene, SceneManager.GetActiveScene().name);
            Assert.DoesNotContain(manager, Engine.ActiveComponents());
        }
    }

    [Fact]
    public void SplitScreen()
    {
        // Viewport rects are given as x, y, width, height, with y counted from the bottom. One
        // player gets the full screen and two get side-by-side halves. Three get two top quarters
        // plus a centred bottom one, and four get quarters.
        var rects = new[]
        {
            new[] { new Rect(0, 0, 1, 1) },
            new[] { new Rect(0, 0, 0.5f, 1), new Rect(0.5f, 0, 0.5f, 1) },
            new[] { new Rect(0, 0.5f, 0.5f, 0.5f), new Rect(0.5f, 0.5f, 0.5f, 0.5f), new Rect(0.25f, 0, 0.5f, 0.5f) },
            new[] { new Rect(0, 0.5f, 0.5f, 0.5f), new Rect(0.5f, 0.5f, 0.5f, 0.5f), new Rect(0, 0, 0.5f, 0.5f), new Rect(0.5f, 0, 0.5f, 0.5f) },
        };
        for (int players = 1; players <= 4; players++)
        {
            Play("player" + players, "");
            Assert.Equal(rects[players - 1], Find<ScriptSplitScreenManagement>().camerasPlayer.Select(c => c.rect));
        }

        Play("player2");
        // A player count of 5, outside 1 to 4, makes every camera cover the full screen.
        Find<ScriptSplitScreenManagement>().nombreDeJoueur = 5;
        Host.Step("");
        Assert.All(Find<ScriptSplitScreenManagement>().camerasPlayer, c => Assert.Equal(new Rect(0, 0, 1, 1), c.rect));
    }

    [Fact]
    public void CameraFollowsItsPlayer()
    {
        // The camera must sit exactly on its player after moves both before and after the turn.
        Play("player2", "Z *3", "D", "Z *4");
        var player = Named("player 2").transform;
        Assert.Equal(player.position, Named("camera 2").transform.position);
    }

    [Fact]
    public void LivingSky()
    {
        Play("player1", "");
        // The skybox exposure starts between 0.2 and 1.2. After 60 steps it has drifted by 0.01,
        // checked to four decimals.
        float start = RenderSettings.skybox.GetFloat("_Exposure");
        Assert.InRange(start, 0.2f, 1.2f);
        Host.Step("*60");
        Assert.Equal(0.01f, Math.Abs(RenderSettings.skybox.GetFloat("_Exposure") - start), 4);
    }
}
