using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement; // are lighbrairy

//Basic function
public class EventSystemChecker : MonoBehaviour
{
    //create an event system in the menu
    public static EventSystem menuEventSystem;
    
    //When a scene will be loaded, your method will be called.
    [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.BeforeSceneLoad)]
    public static void InitSceneCallback()
    {
        //subscribe with UnityAction
        SceneManager.sceneLoaded += SceneWasLoaded;
    }
    
    //When you are in the scene and can do many activities, you subscribe in the handler to play to use many manager
    public static void SceneWasLoaded(Scene scene, LoadSceneMode mode)
    {
        //Looks for event systems in the current scene
        menuEventSystem = FindObjectOfType<EventSystem>();

        //If a menu event system is not found, make one
        if(menuEventSystem == null)
        {
            //add a game object which is : UI > Event systems > Event system
            GameObject eventSystem = new GameObject("EventSystem");

            //create an empty game object which is the price necessary to use EventSystem(EventSystem.menuEventSystem)
            menuEventSystem = eventSystem.AddComponent<EventSystem>();
            //add it to empty game object because to work UnityScript need it
            eventSystem.AddComponent<StandaloneInputModule>().forceModuleActive = true;
        }
    }
}
