using UnityEngine;
using UnityEngine.UI;

//We need a Text component
[RequireComponent(typeof(Text))]
public class FlexibleUIText : FlexibleUI
{
    //Are the text that we'll modify
    Text text;

    //bool in C#
    public bool useMainFont = true;
    
    // Method caled before the first frame update, allow us to find the text we can modify
    void Awake()
    {
        // Fetched before Initialize, since OnSkinUI writes to text.
        text = GetComponent<Text>();
        Initialize();
    }
    
    // modify the text
    protected override void OnSkinUI()
    {
        base.OnSkinUI();

        //Modify color
        text.color = flexibleUIData.textColor;

        //Modify font
        if(useMainFont)
        {
            // When false, the component keeps its own font; its colour still follows the data
            // asset.
            text.font = flexibleUIData.font;
        }
    }
}
