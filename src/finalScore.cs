/*
 * Builds the score screen for a finished run from the FinalTime and FinalStars values GoalScript
 * saved, keeping the best total under Highscore1, the same key finalScore1 uses.
 */
using UnityEngine;

public class finalScore : MonoBehaviour
{
    public SpriteText finalScoreGUI;

    public SpriteText highScoreGUI;

    public float finalTimeGet;

    public float finalStarGet;

    public float highScore;

    public float goalBonus;

    public float totalScore;

    public finalScore()
    {
        this.goalBonus = 100;
    }

    public virtual void Start()
    {
        this.finalTimeGet = PlayerPrefs.GetFloat("FinalTime");
        this.finalStarGet = PlayerPrefs.GetFloat("FinalStars");
        this.highScore = PlayerPrefs.GetFloat("Highscore1");
        // The total is goalBonus plus stars minus seconds, e.g. 100 + 12 - 45.3 = 66.7; a run
        // longer than 100 + stars seconds goes negative.
        this.totalScore = (this.goalBonus + this.finalStarGet) - this.finalTimeGet;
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
        // The key is read back after any save, so the label shows the stored best rather than the
        // value loaded before the checks.
        this.highScore = PlayerPrefs.GetFloat("Highscore1");
        this.highScoreGUI.Text = "YOUR HIGHSCORE IS " + this.highScore.ToString("0.0") + " POINTS";
    }

    public virtual void Main()
    {
    }
}
