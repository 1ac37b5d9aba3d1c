using UnityEngine;

// Shows and hides the menu's panels
public class ShowPanels : MonoBehaviour
{
    //Is the panel of the main menu
    public GameObject menuPanel;

    //Hides the menu panel
    public void HideMenu()
    {
        menuPanel.SetActive(false);
    }
}
