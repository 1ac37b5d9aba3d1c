using UnityEngine;

/// <summary>
/// Mosquito hunts only Human and wanders in 3D when none is found.
/// </summary>
public class Mosquito : Insect
{

    public GameObject[] targets;




    private int tour;


    public override void FindNearestFood()
    {

        // La cible la plus proche ainsi que la distance de la cible par rapport à l'insecte
        GameObject target_nearest = null;
        float best_distance = 0;

        //On fais une boucle pour tout les tags "nourriture" que peut manger l'insecte
        foreach (string food_tag in eatable)
        {


            /*
             * Si il n'y a plus rien dans le tableau du tag on sort de la boucle
             * on met direction a random
             */
            if (GameObject.FindGameObjectsWithTag(food_tag).Length == 0)
            {
                // No Human left stops the scan and leads to wandering.
                break;
            }


            targets = GameObject.FindGameObjectsWithTag(food_tag);

            //Pour éviter que ca plante on vérifie que le tableau ne soit pas vide
            if (targets.Length != 0)
            {
                best_distance = Vector3.Distance(transform.position, targets[0].transform.position);
                foreach (GameObject new_target in targets)
                {

                    //On fais un boucle sur tout les types de nourriture pour trouver la nourriture la plus proche 

                    float distance_new_point = Vector3.Distance(transform.position, new_target.transform.position);
                    // Using <= lets ties go to the later object; dividing by the distance gives a
                    // unit vector toward it.
                    if (distance_new_point <= best_distance)
                    {
                        best_distance = distance_new_point;
                        target_nearest = new_target;
                        direction = (new_target.transform.position - transform.position) / distance_new_point;
                        
                    }
                }

            }

        }
        // Si on n'a pas trouvé de nourriture on met pas de cible      

        if (best_distance > 0)
        {
            target = target_nearest;
        }

        else
        {
            float y;
            // Below height 0.5 the wander direction always climbs, keeping the mosquito off the
            // ground.
            if (transform.position.y < 0.5f)
                y = 1;
            else
                y = Random.Range(-10f, 10f);
                
            
            direction = new Vector3(Random.Range(-10f, 10f), y, Random.Range(-10f, 10f));
        }
                
           
    }

    /// <summary>
    /// Speed is not set here, so the mosquito keeps its inspector value.
    /// </summary>
    public override void SetFoodList()
    {
        tour = 1;
        eatable = new string[] { "Human" };
    }

}
