using UnityEngine;

public class DontDestroy : MonoBehaviour 
{
    // allows not to destroy objects inside the scene (Allows the music to run between the scenes)
    void Start()
    {
        // The object and its children persist across every later scene load.
        DontDestroyOnLoad(gameObject);
    }
}
