using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Animations;
using UnityEngine.SceneManagement;
using System.Collections;

/// <summary>
/// Runs the menu start sequence: either fade to the cover image and load sceneToStart, or fade the
/// menu away in the current scene.
/// </summary>
public class StartOptions : MonoBehaviour
{
    public MenuSettings menuSettingsData;
    
    /* Change Scenes on Start */
    public int sceneToStart = 1;
    public bool changeScenes;

    /* Change Music on Start */
    public bool changeMusicOnStart;

    
    /* in the unity's Doc */
    public CanvasGroup fadeOutImageCanvasGroup;
    public Image fadeImage;
    /// <summary>
    /// This attribute applies to fadeAlphaAnimationClip below, hiding it in the Inspector.
    /// </summary>
    [HideInInspector]

    public AnimationClip fadeAlphaAnimationClip;
    //Are manager
    PlayMusic playMusic;
    ShowPanels showPanels;
    CanvasGroup menuCanvasGroup;
    [HideInInspector]
    public bool inMainMenu = true;
    

    //Fadein scene
    float fastFadeIn = 0.01f;
    
    /// <summary>
    /// Needs ShowPanels, PlayMusic and CanvasGroup on the same object; fadeImage and
    /// menuSettingsData must be assigned.
    /// </summary>
    void Awake()
    {
        //Gets the both component between menu images and music
        showPanels = GetComponent<ShowPanels>();
        playMusic = GetComponent<PlayMusic>();
        menuCanvasGroup = GetComponent<CanvasGroup>();

        //Set the color to one selected in the menu settings data script editor 
        fadeImage.color = menuSettingsData.sceneChangeFadeColor;
    }
    
    //Start button is clicked 
    public void StartButtonClicked()
    {
        // Music only fades down when a replacement loop is configured.
        if(menuSettingsData.musicLoopToChangeTo != null)
        {
            playMusic.FadeDown(menuSettingsData.menuFadeTime);
        }

        //If there is a scene to change to, do the fade to and load the scene
        if(menuSettingsData.nextSceneIndex != 0)
        {
            // The load waits menuFadeTime, the same length as the fade coroutine, so the scene
            // changes about when the cover image is fully opaque.
            Invoke("LoadDelayed", menuSettingsData.menuFadeTime);
            StartCoroutine(FadeCanvasGroupAlpha(0.0f, 1.0f, fadeOutImageCanvasGroup));
        }

        else
        {
            StartGameInScene();
        }
    }

    void OnEnable()
    {
        //Tell our 'SceneWasLoaded' function to start listening for a scene change as soon as this script is enabled.
        SceneManager.sceneLoaded += SceneWasLoaded;
    }

    void OnDisable()
    {
        //Tell our 'SceneWasLoaded' function to stop listening for a scene change as soon as this script is disabled.
        SceneManager.sceneLoaded -= SceneWasLoaded;
    }

    /// <summary>
    /// Runs on every scene load while this component is enabled, including loads not started by
    /// this menu.
    /// </summary>
    void SceneWasLoaded(Scene scene, LoadSceneMode mode)
    {
        if(menuSettingsData.musicLoopToChangeTo != null)
        {
            playMusic.PlayLevelMusic();
        }
    }

    //Loads the delay after fading 
    public void LoadDelayed()
    {
        //Indicates we are no longer in the main menu
        inMainMenu = false;

        //Turns off the black image
        showPanels.HideMenu();
        
        //Int to the scene
        SceneManager.LoadScene(sceneToStart);
    }

    //Hide the image in the scene
    public void HideDelayed()
    {
        showPanels.HideMenu();
    }

    //Function to directly start game in scene
    public void StartGameInScene()
    {
        // Indicates we are no longer in the main menu
        inMainMenu = false;

        // If there is music to change to, play it
        if(menuSettingsData.musicLoopToChangeTo != null)
        {
            // Delayed by menuFadeTime so the new loop starts as the menu fade ends.
            Invoke("PlayNewMusic", menuSettingsData.menuFadeTime);
        }

        //Fade group canvas alpha
        StartCoroutine(FadeCanvasGroupAlpha(1.0f, 0.0f, menuCanvasGroup));
    }

    //Fading the image
    public IEnumerator FadeCanvasGroupAlpha(float startAlpha, float endAlpha, CanvasGroup canvasGroupToFadeAlpha)
    {
        // Setup
        float counter = 0;
        // If menuFadeTime is zero or less, the loop never runs and the menu hides at once.
        float time = menuSettingsData.menuFadeTime;

        
        // With menuFadeTime 2 at 60 frames per second this takes about 120 frames; Lerp clamps the
        // overshoot on the last frame to endAlpha.
        while (counter < time)
        {
            // Increase the counter by the time passed since last frame
            counter += Time.deltaTime;

            // Lerp the alpha between start and end, based on counter / time (value 0-1)
            float alpha = Mathf.Lerp(startAlpha, endAlpha, counter / time);

            // Set the canvas group alpha accordingly
            canvasGroupToFadeAlpha.alpha = alpha;

            // Yield until next frame
            yield return null;
        }

        
        // Reached on both start paths, so the menu is hidden after either fade.
        HideDelayed();

        // done
        Debug.Log("Coroutine done. Game started in same scene! Put your game starting stuff here.");
    }
    
    public void PlayNewMusic()
    {
        playMusic.FadeUp(fastFadeIn);
        playMusic.PlaySelectedMusic(menuSettingsData.musicLoopToChangeTo);
    }
}
