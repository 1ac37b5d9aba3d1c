using UnityEngine;

/// <summary>
/// Cockroach hunts the nearest object tagged Human or lezard, otherwise wanders on the ground
/// plane.
/// </summary>
public class Cockroach : Insect
{

    public GameObject[] targets;




    public override void FindNearestFood()
    {

        // La cible la plus proche ainsi que la distance de la cible par rapport à l'insecte
        GameObject target_nearest = null;
        // Staying at 0 means no food was found, which picks wandering below; a target at exactly
        // zero distance also counts as none.
        float best_distance = 0;

        //On fais une boucle pour tout les tags "nourriture" que peut manger l'insecte
        foreach (string food_tag in eatable)
        {


            /*
             * Si il n'y a plus rien dans le tableau du tag on passe au tag suivant
             * on met direction a random
             */

            if (GameObject.FindGameObjectsWithTag(food_tag).Length == 0)
            {
                // An empty tag is skipped, so later tags in the list are still scanned.
                continue;
            }
                
                          

            targets = GameObject.FindGameObjectsWithTag(food_tag);

            //Pour éviter que ca plante on vérifie que le tableau ne soit pas vide
            if (targets.Length != 0)
            {
                // The best distance starts from the first tag that has objects and carries over to
                // the later tags, so the nearest object overall is the target.
                if (target_nearest == null)
                    best_distance = Vector3.Distance(transform.position, targets[0].transform.position);
                foreach (GameObject new_target in targets)
                {
                    
                    //On fais un boucle sur tout les types de nourriture pour trouver la nourriture la plus proche 
               
                    float distance_new_point = Vector3.Distance(transform.position, new_target.transform.position);
                    // Using <= lets ties go to the later object; the division gives a unit vector
                    // toward it.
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
            target = target_nearest;
        
        else
            direction = new Vector3(Random.Range(-10f, 10f), 0, Random.Range(-10f, 10f));
   
      
    }

    public override void SetFoodList()
    {
        // Starting speed set here overrides the inspector value, since Start calls this.
        speed = 0.05f;
        eatable = new string[]  {  "Human", "lezard" };
           
    }
   
    
}
