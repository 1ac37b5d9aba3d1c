using UnityEngine;
#if UNITY_EDITOR
using UnityEditor;  // allows the link between Unity and script's language 
#endif

// class quitting
public class QuitApplication : MonoBehaviour 
{
    // is the function in Unity ; when you click on quit button, the function start
    public void Quit()
    {
        // Exit the computer
        Application.Quit();
        // Stops play mode in the editor, where Application.Quit has no effect.
#if UNITY_EDITOR
        EditorApplication.isPlaying = false;   
#endif
    }
}
