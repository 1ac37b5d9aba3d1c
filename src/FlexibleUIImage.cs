using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Image is required because OnSkinUI, called from Awake and every editor frame, writes its colour.
/// </summary>
[RequireComponent(typeof(Image))]
// Class FlexibleUI that manage the image
public class FlexibleUIImage : FlexibleUI
{
    // Is an image that we'll modify
    Image image;
    
    // Called before the first frame report, allow us to find the picture in the element we can modify
    void Awake()
    {
        // Enables the search of images
        image = GetComponent<Image>();
        // Initialize the UI
        Initialize();

    }
    
    // Modify the skin of the element that we want to changewe want to change
    protected override void OnSkinUI()
    {
        //Take the FlexibleUI class
        base.OnSkinUI();

        //Modify color
        image.color = flexibleUIData.imageColor;
    }
}
