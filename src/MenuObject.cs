using UnityEngine;

//Basic function
public class MenuObject : MonoBehaviour
{
    //Is an empty game object
    public GameObject firstSelectedObject;
    
    //Called when an object become active, select the object
    public void SetFirstSelected()
    {
        
        // Throws if EventSystemChecker has not yet set menuEventSystem; OnEnable checks for null
        // first, and other callers need the same check.
        EventSystemChecker.menuEventSystem.SetSelectedGameObject(firstSelectedObject);
    }
 
    //Called when the object started or re-started, you use it to initialize, select the panel
    public void OnEnable()
    {
        //convert menuEventSystem into a unity type ; EventSystem.menuEventSystem exist in the game, so the if change any state in the game
        if (EventSystemChecker.menuEventSystem != null)
        {
            //calls the function in the class, first selection
            SetFirstSelected();
        }
    }
}
