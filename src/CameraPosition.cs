using UnityEngine;

public class CameraPosition : MonoBehaviour
{
    public GameObject PersoP;
    
    // Start is called before the first frame update
    void Start()
    {
        // The camera is placed in Start so the first frame is already aligned with PersoP.
        this.transform.position = PersoP.transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        // Repeated every frame so the camera keeps following PersoP as it moves.
        this.transform.position = PersoP.transform.position;
    }
}
