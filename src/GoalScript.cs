/*
 * Ends a run when the player's collider enters this trigger: the time and star count, copied each
 * frame from scorekeeper's static fields, are saved to PlayerPrefs for the finalScore scenes, the
 * statics are zeroed and the score scene for currentLevel is loaded.
 */
using UnityEngine;

public class GoalScript : MonoBehaviour
{
    public float goalTime;

    public int goalStars;

    public int currentLevel;

    public GoalScript()
    {
    }

    public virtual void Update()
    {
        this.goalTime = scorekeeper.myTimer;
        this.goalStars = scorekeeper.totalStarScore;
    }

    public virtual void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.tag == "playerCollider")
        {
            PlayerPrefs.SetFloat("FinalTime", this.goalTime);
            PlayerPrefs.SetFloat("FinalStars", this.goalStars);
            // Static fields outlive scene loads, so zeroing them here keeps the next run from
            // starting with this run's time and stars.
            scorekeeper.myTimer = 0;
            scorekeeper.totalStarScore = 0;
            // A currentLevel outside 1 to 10 still saves and resets the values but loads no scene.
            if(this.currentLevel == 1)
                Application.LoadLevel("score1");
            if(this.currentLevel == 2)
                Application.LoadLevel("score2");
            if(this.currentLevel == 3)
                Application.LoadLevel("score3");
            if(this.currentLevel == 4)
                Application.LoadLevel("score4");
            if(this.currentLevel == 5)
                Application.LoadLevel("score5");
            if(this.currentLevel == 6)
                Application.LoadLevel("score6");
            if(this.currentLevel == 7)
                Application.LoadLevel("score7");
            if(this.currentLevel == 8)
                Application.LoadLevel("score8");
            if(this.currentLevel == 9)
                Application.LoadLevel("score9");
            if(this.currentLevel == 10)
                Application.LoadLevel("score10");
        }
    }

    public virtual void Main()
    {
    }
}
