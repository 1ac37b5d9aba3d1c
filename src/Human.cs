using UnityEngine;

public class Human : MonoBehaviour
{
    public GameObject delimR;
    public GameObject delimL;

    //R is the right delimitation , L the left , H the head , B the bottom
    float dR, dL, dH, dB;

    string[] ennemies; // list of the three ennemies

    /// <summary>
    /// Static, so all Human instances share one health value and one timer; each Start resets both.
    /// </summary>
    static int Family_Health;
    static float timePassed;
    protected string member;
    float time_since_last_bite;

    public Animator anim;
 
    //The memorisation of the screaming
    public AudioSource clap; //memorise the humans cry
    public AudioSource walk; // memorise the foot tread
    public AudioSource kapa; // memorise the ennemies cry

    // When the game start, the cry from the human and the ennemies are memorised ; the animation too is memorised 
    // Start is called before the first frame update
    void Start()
    {
        // All three fields receive the same first AudioSource on this object, replacing any
        // assigned in the Inspector.
        clap = gameObject.GetComponent<AudioSource>();
        walk =  gameObject.GetComponent<AudioSource>();
        kapa = gameObject.GetComponent<AudioSource>();

        anim = gameObject.GetComponent<Animator>();

        ennemies = new string[3];
        ennemies[0] = "mosquito";
        ennemies[1] = "cockroach";
        ennemies[2] = "lizard";

        Family_Health = 10;

        timePassed = 0f;

        time_since_last_bite = 0f;
        //Variable Initialization
        dR = delimR.transform.position.x;
        dL = delimL.transform.position.x; 
        dH = delimR.transform.position.z;
        dB = delimL.transform.position.z;
    }

    // Update is called once per frame and support the passing of time and the health regain
    void Update()
    {
        timePassed += Time.deltaTime;

        time_since_last_bite += Time.deltaTime;

        Getting_health();
    }

    // the ennemies take the health bar of the human if their is a collision ; if a collision is detected , the ennemy disappear 
    private void OnCollisionEnter(Collision other)
    {
        foreach(string ennemy in ennemies)
        {
            // Only the tags mosquito, cockroach and lizard count; other collisions are ignored.
            if(other.gameObject.tag == ennemy)
            {
                // The enemy is moved to a random spot at height 1.5 rather than destroyed, so the
                // enemy count stays constant.
                other.gameObject.transform.position = new Vector3(Random.Range(dR, dL), 1.5f, Random.Range(dB, dH));
                
                Family_Health --;
                
                time_since_last_bite = 0;
            }
        }
    }

    //For the score getter
    public static float GetTime()
    {
        // GetTime and GetScore both return the same shared timer.
        return timePassed;
    }

    //For the health bar getter
    public static int GetHealth()
    {
        return Family_Health;
    }

    //For the score getter
    public static float GetScore()
    {
        return timePassed;
    }
    
    // The humans earn back a bit of health points if they reach the defined time elapsed
    // There is 20 seconds since last bite to earn back a health point
    protected void Getting_health()
    {
        // One point comes back each time 20 seconds pass without a bite, up to 100.
        if(time_since_last_bite >= 20 && Family_Health < 100)
        {
            Family_Health ++;
            time_since_last_bite = 0;
        }
    }
}
