using UnityEngine;

// Executes the function in Editor mode
[ExecuteInEditMode]

//To modify the user interface
public class FlexibleUI : MonoBehaviour
{
    //The stored data is managed by this class
    public FlexibleUIData flexibleUIData;

    // Function that allows to modify the UI skin
    protected virtual void OnSkinUI()
    {
        
    }

    // allows to initialize the User Interface
    public void Initialize()
    {
        OnSkinUI();
    }

    //If the user interface is selected and in edition mode, any modification of the UI has an immediate effect
    public virtual void Update()
    {
        // Application.isEditor is also true in Play mode inside the editor, so the skin is
        // reapplied every frame there.
        if(Application.isEditor) OnSkinUI();
    }
}
