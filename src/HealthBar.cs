using UnityEngine;
using UnityEngine.UI;

public class HealthBar : MonoBehaviour 
{
    public Texture2D on;
    public Texture2D off;
    private GameObject[] segments;
    
    // Are the conditions of the Health bar
    void Start () 
    {
        segments = new GameObject[10];
        for(int i = 0; i<10; i++)
        {
            // Needs at least ten children with a Renderer; children 0 to 9 are the segments.
            segments[i] = gameObject.transform.GetChild(i).gameObject;
            segments[i].GetComponent<Renderer>().material.mainTexture = on;
        }
    }
    
    // Are the steps to update the health bar with the variable Family_Health
    void Update () 
    {
        

        int health = Human.GetHealth();
        for(int i = 9; i >= 0 ; i--)
        {
            // Segment i turns off at i*10 health or below: with health 35, segments 4 to 9 are off.
            if(health <= i*10)
            {
                segments[i].GetComponent<Renderer>().material.mainTexture = off;
            }
            else 
                segments[i].GetComponent<Renderer>().material.mainTexture = on;
        }
    }
}
