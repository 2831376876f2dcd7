/*
 * Reads the run's time and stars left by the goal trigger, scores them and keeps the highest score
 * in Highscore4, flushing each write with PlayerPrefs.Save.
 */
using UnityEngine;

public class finalScore4 : MonoBehaviour
{
    public SpriteText finalScoreGUI;

    public SpriteText highScoreGUI;

    public float finalTimeGet;

    public float finalStarGet;

    public float highScore;

    public float goalBonus;

    public float totalScore;

    public finalScore4()
    {
        this.goalBonus = 100;
    }

    public virtual void Start()
    {
        this.finalTimeGet = PlayerPrefs.GetFloat("FinalTime");
        this.finalStarGet = PlayerPrefs.GetFloat("FinalStars");
        this.highScore = PlayerPrefs.GetFloat("Highscore4");
        // A 15-star run taking 40 seconds scores 100 + 15 - 40 = 75.
        this.totalScore = (this.goalBonus + this.finalStarGet) - this.finalTimeGet;
        if(this.highScore == 0)
        {
            PlayerPrefs.SetFloat("Highscore4", this.totalScore);
            PlayerPrefs.Save();
        }
        // When the stored value is 0, both checks can pass and the same total is written twice,
        // which leaves the same result.
        if(!(this.totalScore <= this.highScore))
        {
            PlayerPrefs.SetFloat("Highscore4", this.totalScore);
            PlayerPrefs.Save();
        }
        this.finalScoreGUI.Text = goalBonus + " goalbonus " + " + " + this.finalStarGet.ToString() + " cans" + " - time used " + this.finalTimeGet.ToString("0.0") + " Totalscore = " + this.totalScore.ToString("0.0") + " points";
        this.highScore = PlayerPrefs.GetFloat("Highscore4");
        this.highScoreGUI.Text = "YOUR HIGHSCORE IS " + this.highScore.ToString("0.0") + " POINTS";
    }

    public virtual void Main()
    {
    }
}
