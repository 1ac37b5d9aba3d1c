/*
 * Moves a player character from the keyboard and swats nearby insects by relocating them. Z and S
 * walk along the character's own forward axis, D and Q turn it, and F or G swat. Animator triggers
 * follow each action, and the play-area bounds come from two marker objects read once at start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;



public class move2 : MonoBehaviour
{

    /// <summary>
    /// The right marker gives one x bound and the upper z bound; the left marker gives the other x
    /// bound and the lower z bound.
    /// </summary>
    public GameObject delimR;
    public GameObject delimL;

    private float dR; //abs, bornes du terrain
    private float dL;
    private float dH;
    private float dB;




    public Animator anim;

    private Vector3 direction;
    private float speed; 

    void Start()
    {
        speed = 0.2f;
        dR = delimR.transform.position.x;
        dL = delimL.transform.position.x;
        dH = delimR.transform.position.z;
        dB = delimL.transform.position.z;
    }

 

    
    
    // Update is called once per frame
    void Update()
    {
        Move();
        // Move runs before this lookup, so on the first frame it uses the Animator set in the
        // inspector.
        anim = this.gameObject.GetComponent<Animator>();
    }

    void Move()
    {
        direction = new Vector3(0, 0, 0);
        if (Input.GetKey(KeyCode.D)) {
            // Turning is 20 degrees per frame about the vertical axis; D wins over Q.
            this.gameObject.transform.Rotate(0, 20,0);
            

        }
        else if (Input.GetKey(KeyCode.Q))
            this.gameObject.transform.Rotate(0, -20,0);

       
        if (Input.GetKey(KeyCode.Z))
        {          
            anim.SetTrigger("Walking");
            direction += new Vector3(0, 0, 1);        
        }
        else if (Input.GetKey(KeyCode.S))
        {
            direction += new Vector3(0, 0, -1);
            anim.SetTrigger("Walking");
        }
        else
            anim.SetTrigger("Init");

        direction.y= 0;
        
        
        // Local space makes forward follow the current rotation.
        this.gameObject.transform.Translate(direction * speed, Space.Self);

        
        if (Input.GetKey(KeyCode.F))
        {
            GameObject[] mosquitoList = GameObject.FindGameObjectsWithTag("mosquito");
            foreach (GameObject mosquito in mosquitoList)
            {
                // Mosquitoes closer than 2 units are not destroyed but placed at a random spot
                // inside the bounds at height 1.5.
                if (Vector3.Distance(mosquito.gameObject.transform.position, this.gameObject.transform.position) < 2f)
                {
                    mosquito.gameObject.transform.position = new Vector3(Random.Range(dR, dL), 1.5f, Random.Range(dB, dH));
                }
            }
            anim.SetTrigger("Kapa");
        }

        if (Input.GetKey(KeyCode.G))
        {
            GameObject[] lizardList = GameObject.FindGameObjectsWithTag("lizard");
            foreach (GameObject lizard in lizardList)
            {
                if (Vector3.Distance(lizard.gameObject.transform.position, this.gameObject.transform.position) < 2f)
                {
                    // Lizards are lifted to one fixed point 100 units up.
                    lizard.gameObject.transform.position = new Vector3(9.4f, 100, 23);
                }
            }

            GameObject[] cockroachList = GameObject.FindGameObjectsWithTag("cockroach");
            foreach (GameObject cockroach in cockroachList)
            {
                // Cockroaches need a closer hit, under 0.4 units, and go to a random x and z in
                // bounds at height 100.
                if (Vector3.Distance(cockroach.gameObject.transform.position, this.gameObject.transform.position) < 0.4f)
                {
                    cockroach.gameObject.transform.position = new Vector3(Random.Range(dR, dL), 100, Random.Range(dB, dH));
                }
            }

            anim.SetTrigger("Clapping");
        }

    }
    
    

}
