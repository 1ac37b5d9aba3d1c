using UnityEngine;

//Give live to the sky background
public class SkyProcess : MonoBehaviour
{
    float exposure;
    bool plus;
    // Start is called before the first frame update
    void Start()
    {
        plus = true;
        exposure = Random.Range(0.2f, 1.2f);
        RenderSettings.skybox.SetFloat("_Exposure", exposure);
    }

    // Update is called once per frame
    void Update()
    {
        //Modify the exposure to
        if(plus)
        {
            // At 1/100 per second, one sweep from 0.2 to 1.2 takes about 100 seconds.
            exposure += Time.deltaTime/100;
        }
        else
        {
            exposure -= Time.deltaTime/100;
        }

        //if the exposure excess a limit, loop to the other limit
        if(exposure >= 1.2f) plus = !plus;
        // Direction flips at either bound; the value can pass a bound by one frame's step.
        if(exposure <= 0.2f) plus = !plus;

        //To turn in the right limit
        RenderSettings.skybox.SetFloat("_Exposure", exposure);
    }
}
