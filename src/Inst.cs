/*
 * Spawns the enemy prefabs once at scene start, at random points in the area marked by the two
 * delimiter objects; Start reads their positions before CreatingAnimals uses them.
 */
using UnityEngine;

public class Inst : MonoBehaviour
{
    public GameObject delimR;
    public GameObject delimL;

    float dR, dL, dH, dB;

    public int num_player;
    public GameObject mosquitos, cockroach, lizard;
    // Start is called before the first frame update

    void Start()
    {
        dR = delimR.transform.position.x;
        dL = delimL.transform.position.x; 
        dH = delimR.transform.position.z;
        dB = delimL.transform.position.z;
        CreatingAnimals();
    }
    // Update is called once per frame
    void Update()
    {
        
    }

    //Creation of the ennemies

    public void CreatingAnimals()
    {
        // The outer loop never resets cpt, so only its first pass runs the inner loop: four
        // rounds, each making a mosquito at height 1.5 and a cockroach and lizard at height 100,
        // twelve objects in all.
        int cpt = 0;
        for(int i = 0; i < 4; i++)
        {
            for(; cpt < 4; cpt++)
            {
                Instantiate(mosquitos, new Vector3(Random.Range(dR, dL), 1.5f, Random.Range(dB, dH)), transform.rotation);
                Instantiate(cockroach, new Vector3(Random.Range(dR, dL), 100, Random.Range(dB, dH)), transform.rotation);
                Instantiate(lizard, new Vector3(Random.Range(dR, dL), 100, Random.Range(dB, dH)), transform.rotation);
            }
        }
    }
}
