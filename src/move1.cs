/*
 * Moves the player character from the keyboard axes and lets it drive away nearby enemies by tag.
 * Each frame the horizontal axis turns it, and the vertical axis walks it along its own facing and
 * sets animator triggers. The N and M keys send enemies within two units to random points inside
 * the rectangle marked by the two delimiters.
 */
using UnityEngine;

//Human mouvement

public class move1 : MonoBehaviour
{
    public GameObject delimR;
    public GameObject delimL;

    float dR, dL, dH, dB;

    public Animator anim;

    Vector3 direction;
    float speed;
    // Start is called before the first frame update


    // Speed and delimiters in the scene are initialised
    void Start()
    {
        // Distance moved per Update call, not scaled by frame time.
        speed = 0.2f;
        // The respawn area takes x from the right and left delimiters and z from their head and
        // bottom positions, each drawn with Random.Range.
        dR = delimR.transform.position.x;
        dL = delimL.transform.position.x; 
        dH = delimR.transform.position.z;
        dB = delimL.transform.position.z;
    }

    // Update is called once per frame
    void Update()
    {
        Move();
        anim = gameObject.GetComponent<Animator>();
    }
    
    // all the steps to determine the direction, rotation, objective and killing of a bloodsucker
    void Move()
    {
        direction = new Vector3(0,0,0);
        if (Input.GetAxis("Horizontal") > 0)
        {
            // Turns 20 degrees every frame the axis is held, whatever its size.
            gameObject.transform.Rotate(0, 20, 0);
        }
        else if (Input.GetAxis("Horizontal") < 0)
        {
            gameObject.transform.Rotate(0, -20, 0);
        }
        if(Input.GetAxis("Vertical") > 0)
        {
            anim.SetTrigger("Walking");
            direction += new Vector3(0, 0, 1);
        }
        else if(Input.GetAxis("Vertical") < 0)
        {
            direction += new Vector3(0, 0, -1);
            anim.SetTrigger("Walking");
        }
        else 
        {
            anim.SetTrigger("Init");
        }

        // The height of the human is initialised
        direction.y = 0;

        // Self space makes the z step follow the character's facing, so at speed 0.2 each frame
        // moves 0.2 units forward or back.
        gameObject.transform.Translate(direction*speed, Space.Self);
        
        if(Input.GetKey (KeyCode.N)){
            GameObject[] mosquitoList = GameObject.FindGameObjectsWithTag ("mosquito");
            foreach(GameObject mosquito in mosquitoList){
                
                // Only mosquitoes closer than 2 units are moved, back to height 1.5 as when Inst
                // spawns them.
                if(Vector3.Distance (mosquito.gameObject.transform.position, gameObject.transform.position)< 2.0f){
                mosquito.gameObject.transform.position = new Vector3(Random.Range(dR, dL), 1.5f, Random.Range(dB, dH));
                }
            }
            anim.SetTrigger("Kapa");
        }

        if(Input.GetKey (KeyCode.M)){
            anim.SetTrigger("Clapping");
            Debug.Log("Ao zay N a");
            GameObject[] lizardList = GameObject.FindGameObjectsWithTag ("lizard");
             foreach(GameObject lizard in lizardList){
                
                if(Vector3.Distance (lizard.gameObject.transform.position, gameObject.transform.position)< 2.0f){
                // Lizards and cockroaches go to height 100, the height Inst spawns them at.
                lizard.gameObject.transform.position = new Vector3(Random.Range(dR, dL), 100, Random.Range(dB, dH));
                }
            }
            GameObject[] cockroachList = GameObject.FindGameObjectsWithTag ("cockroach");
            foreach(GameObject cockroach in cockroachList){
                
                if(Vector3.Distance (cockroach.gameObject.transform.position, gameObject.transform.position)< 2.0f){
                cockroach.gameObject.transform.position = new Vector3(Random.Range(dR, dL), 100, Random.Range(dB, dH));
                }
            }
        }
    }
}
