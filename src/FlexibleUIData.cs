using UnityEngine;
using UnityEngine.UI;

// To create the data asset from the menu
[CreateAssetMenuAttribute(menuName = "Flexible UI Data")]
public class FlexibleUIData : ScriptableObject
{
    //Allows you to put a headdfer in Scrip mode
    [Header("Button Colors")]
    // Is a structure of color
    public ColorBlock buttonColorBlock;

    // to put a headder
    [Header("Panel Color")]
    // Is a color
    public Color imageColor;

    /// <summary>
    /// Read by FlexibleUISlider.
    /// </summary>
    [Header("Slider Colors")]
    public ColorBlock sliderColorBlock;

    [Header("Text Attributes")]
    // Is a font
    public Font font;

    /// <summary>
    /// FlexibleUIText applies this colour even when useMainFont is false.
    /// </summary>
    public Color textColor;

}
