using UnityEngine;
using UnityEngine.UI;

// allows us to modify UI buttons
[RequireComponent(typeof(Button))]
public class FlexibleUIButton : FlexibleUI
{
    // are the objects that we'll modify
    Button button;
    
    // OnAwake is called before the first frame update
    void Awake()
    {
        // Enables Button
        button = GetComponent<Button>();
        // Initialize the UI
        Initialize();
    }
    
    // Modifies the UI skin
    protected override void OnSkinUI()
    {
        //Take the base class behavior
        base.OnSkinUI();

        //Modify color
        button.colors = flexibleUIData.buttonColorBlock;
    }
}
