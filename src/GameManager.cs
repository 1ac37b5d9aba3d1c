using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Pauses the game through timeScale, shows the GO panel when health reaches zero, and loads scenes
/// by name.
/// </summary>
public class GameManager : MonoBehaviour
{
    private bool isPaused;
    public GameObject GO;

    // Start is called before the first frame update
    void Start()
    {
        isPaused = false;
    }

    // Update is called once per frame
    void Update()
    {
        // if the person dies, the following tab will be activated
        if(Human.GetHealth() == 0)
            GameOver();

       
        // when a game is paused, you start by using the engine to set the time scale to 0 . This is done to ensure that sound effects and animations stop playing.
        //Se to 1 to turn it on again   
        if(isPaused)
        {
            // Set on every Update, so Pause and OnPlay take effect on the next frame; Update still
            // runs at timeScale 0.
            Time.timeScale = 0;
        }
        else
        {
            Time.timeScale = 1;
        }
    }

    public void GameOver()
    {
        GO.SetActive(true);            
        this.Pause();


       
    }
    
    
    public void Pause()
    {
        isPaused = true;
    }

    public void OnPlay()
    {
        isPaused = false;
    }


    // for each type of player, there is an scene corresponding
    public void GoToScenePlayer1()
    {
        // Each scene name must match a scene added to the build settings.
        SceneManager.LoadScene("player1");
    }

    public void GoToScenePlayer2()
    {
        SceneManager.LoadScene("player2");
    }

    public void GoToScenePlayer3()
    {
        SceneManager.LoadScene("player3");
    }

    public void GoToScenePlayer4()
    {
        SceneManager.LoadScene("player4");
    }

    // use of SceneManager to move between scene
    public void GoToMenu()
    {
        SceneManager.LoadScene("menu");
    }
    
    public void Quit()
    {
        Application.Quit();
    }
}
