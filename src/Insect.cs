/*
 * Base behaviour for a creature that hunts tagged food. On start a subclass fills the food tags
 * and a looping sound plays; each frame a subclass sets a direction, then the creature steps along
 * it and slowly speeds up.
 */
using UnityEngine;
public abstract class Insect : MonoBehaviour
{
    protected bool alive;
    protected bool has_eaten;
    private float time;
    protected string[] eatable;
    protected GameObject target;
    public AudioSource sound;




    protected Vector3 direction;
    
    public float speed;


    private void Start()
    {
        sound = gameObject.GetComponent<AudioSource>();
        SetFoodList();
        MakeSomeNoise();
    }
    private void Update()
    {
        time += Time.deltaTime;
        FindNearestFood();
        Move();
        UpdateSpeed();
    }

    private void MakeSomeNoise()
    {        
        sound.loop = true;
        sound.Play();
    }


    public abstract void FindNearestFood();

    public virtual void Move()
    {
        // The step length is speed times the length of direction, so it depends on how the
        // subclass scales direction.
        transform.position = transform.position + speed * direction;
    }

    public void UpdateSpeed()
    {
        if (speed < 0.4f)
        {
            if (time > 20.0f)
            {
                // While under 0.4, speed rises by 0.005 per 20 seconds of accumulated time; from
                // 0.05 that is about 70 steps.
                speed += 0.005f;
                time = 0.0f;
            }
            
        }
    }

    public abstract void SetFoodList();
    
}
