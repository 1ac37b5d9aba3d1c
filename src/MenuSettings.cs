using UnityEngine;

// To create the menu's settings asset from the menu
[CreateAssetMenuAttribute(menuName = "Menu Settings")]
public class MenuSettings : ScriptableObject
{
    // Seconds that the menu fades last
    public float menuFadeTime;

    // Is the color of the cover image shown while the scene changes
    public Color sceneChangeFadeColor;

    // Build index of the scene to go to; 0 starts the game in the menu's own scene
    public int nextSceneIndex;

    // Is the loop played once the game starts; none leaves the music as it is
    public AudioClip musicLoopToChangeTo;
}
