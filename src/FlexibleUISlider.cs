using UnityEngine;
using UnityEngine.UI;

//To change slider skin
[RequireComponent(typeof(Slider))]
public class FlexibleUISlider : FlexibleUI
{
    //Are the element we change
    Slider slider;
    
    // Called before the first frame of the game
    void Awake()
    {
        //Find all the slider to change
        slider = GetComponent<Slider>();
        //Initialiaze the UI
        Initialize();
    }
    
    
    /// <summary>
    /// Only the slider's ColorBlock is replaced; its value and range stay as set.
    /// </summary>
    protected override void OnSkinUI()
    {
        base.OnSkinUI();

        //Modify color
        slider.colors = flexibleUIData.sliderColorBlock;
    }
}
