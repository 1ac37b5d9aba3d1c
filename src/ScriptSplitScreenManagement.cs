using UnityEngine;
// This script gere split screen for 1 players to 4 players
public class ScriptSplitScreenManagement : MonoBehaviour
{
    /// <summary>
    /// The number of player.
    /// </summary>
    public int nombreDeJoueur;

    /// <summary>
    /// Needs at least nombreDeJoueur cameras, in player order; rects are viewport fractions with
    /// the origin at bottom left.
    /// </summary>
    public Camera[] camerasPlayer;

    // Start is called before the first frame update
    void Start()
    {
        // Values outside 1 to 4 leave every camera rect as set in the scene.
        if(nombreDeJoueur == 1)
        {
            UnPlayer();
        }
        if(nombreDeJoueur == 2)
        {
            DeuxPlayer();
        }
        if(nombreDeJoueur == 3)
        {
            TroisPlayer();
        }
        if(nombreDeJoueur == 4)
        {
            QuatrePlayer();
        }
    }

    public void UnPlayer()
    {
        /*Dans camerasPlayer[0](la carmera du joueur 1) mettre le rect suivant : X=0;Y=0;W=1;H=1(Pour la lanrgeur et la hauteur l'écran)*/
        camerasPlayer[0].rect = new Rect(0f, 0f, 1f, 1f);
    }

    public void DeuxPlayer()
    {
        camerasPlayer[0].rect = new Rect(0f, 0f, 0.5f, 1f);
        camerasPlayer[1].rect = new Rect(0.5f, 0f, 0.5f, 1f);
    }
    public void TroisPlayer()
    {
        camerasPlayer[0].rect = new Rect(0f, 0.5f, 0.5f, 0.5f);
        camerasPlayer[1].rect = new Rect(0.5f, 0.5f, 0.5f, 0.5f);
        // The third player is centred in the bottom half: x from 0.25 to 0.75.
        camerasPlayer[2].rect = new Rect(0.25f, 0f, 0.5f, 0.5f);
    }
    public void QuatrePlayer()
    {
        camerasPlayer[0].rect = new Rect(0f, 0.5f, 0.5f, 0.5f);
        camerasPlayer[1].rect = new Rect(0.5f, 0.5f, 0.5f, 0.5f);
        camerasPlayer[2].rect = new Rect(0f, 0f, 0.5f, 0.5f);
        camerasPlayer[3].rect = new Rect(0.5f, 0f, 0.5f, 0.5f);
    }


}
