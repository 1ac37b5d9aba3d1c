using UnityEngine;

/// <summary>
/// Empty component; adding it to an object adds no behaviour.
/// </summary>
public class TPS : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
    }
}
