using UnityEngine;
using UnityEngine.UI;

// script to init and write the score variable
public class Score : MonoBehaviour
{
    string score;
    int intScore;
    Text scoreText;
    // Start is called before the first frame update
    void Start()
    {
        // Needs one object tagged scoreText that has a Text component.
        scoreText = GameObject.FindGameObjectWithTag("scoreText").GetComponent<Text>();
        score = scoreText.text;
        intScore = (int)Human.GetScore();
        //the variable score is converted string
        score = intScore.ToString();
        scoreText.text = score;
    }

    // Update is called once per frame
    void Update()
    {
        // The score is the elapsed play time truncated to whole seconds: 12.9 shows as 12.
        intScore = (int)Human.GetScore();
        score = intScore.ToString();
        scoreText.text = score;
    }
}
