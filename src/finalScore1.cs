/*
 * Shows one run's score and updates the stored best for the Highscore1 key, the same key
 * finalScore uses, so both screens share one record.
 */
using UnityEngine;

public class finalScore1 : MonoBehaviour
{
    public SpriteText finalScoreGUI;

    public SpriteText highScoreGUI;

    public float finalTimeGet;

    public float finalStarGet;

    public float highScore;

    public float goalBonus;

    public float totalScore;

    public finalScore1()
    {
        this.goalBonus = 100;
    }

    public virtual void Start()
    {
        this.finalTimeGet = PlayerPrefs.GetFloat("FinalTime");
        this.finalStarGet = PlayerPrefs.GetFloat("FinalStars");
        this.highScore = PlayerPrefs.GetFloat("Highscore1");
        // With 8 stars and 30.5 seconds, the total is 100 + 8 - 30.5 = 77.5 points.
        this.totalScore = (this.goalBonus + this.finalStarGet) - this.finalTimeGet;
        // A stored 0, which GetFloat also returns for a missing key, counts as no record, so the
        // first total is saved even when negative; after that, only a strictly larger total
        // replaces it.
        if(this.highScore == 0)
        {
            PlayerPrefs.SetFloat("Highscore1", this.totalScore);
            PlayerPrefs.Save();
        }
        if(!(this.totalScore <= this.highScore))
        {
            PlayerPrefs.SetFloat("Highscore1", this.totalScore);
            PlayerPrefs.Save();
        }
        this.finalScoreGUI.Text = goalBonus + " goalbonus " + " + " + this.finalStarGet.ToString() + " cans" + " - time used " + this.finalTimeGet.ToString("0.0") + " Totalscore = " + this.totalScore.ToString("0.0") + " points";
        this.highScore = PlayerPrefs.GetFloat("Highscore1");
        this.highScoreGUI.Text = "YOUR HIGHSCORE IS " + this.highScore.ToString("0.0") + " POINTS";
    }

    public virtual void Main()
    {
    }
}
