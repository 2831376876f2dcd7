/*
 * At start, combines the stored FinalTime and FinalStars values into a total, keeps the best total
 * under Highscore6, and writes both the breakdown and the high score to two SpriteText labels.
 */
using System;
using UnityEngine;
using Boo;
using Boo.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class finalScore6 : MonoBehaviour {
    public SpriteText finalScoreGUI;
    public SpriteText highScoreGUI;
    public float finalTimeGet;
    public float finalStarGet;
    public float highScore;
    public float goalBonus;
    public float totalScore;
    public finalScore6() {
        goalBonus = 100;
    }
    public virtual void Start() {
        finalTimeGet = PlayerPrefs.GetFloat("FinalTime");
        finalStarGet = PlayerPrefs.GetFloat("FinalStars");
        highScore = PlayerPrefs.GetFloat("Highscore6");
        // Example: bonus 100, 3 cans and 12.5 seconds give 100 + 3 - 12.5 = 90.5.
        totalScore = goalBonus + finalStarGet - finalTimeGet;
        // GetFloat returns 0 for a missing key, so a stored 0 counts as no high score and the
        // first total is saved whatever its sign.
        if(highScore == 0) {
            PlayerPrefs.SetFloat("Highscore6", totalScore);
            PlayerPrefs.Save();
        }
        // Saves only a strictly higher total, compared against the value read before the previous
        // step.
        if(!(totalScore <= highScore)) {
            PlayerPrefs.SetFloat("Highscore6", totalScore);
            PlayerPrefs.Save();
        }
        finalScoreGUI.Text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(goalBonus," goalbonus "),"\u0020+\u0020"),finalStarGet.ToString()),"\u0020cans"),"\u0020-\u0020time\u0020used\u0020"),finalTimeGet.ToString("0.0")),"\u0020Totalscore\u0020=\u0020"),totalScore.ToString("0.0")),"\u0020points");
        // Re-reads the key so the label shows any value just saved.
        highScore = PlayerPrefs.GetFloat("Highscore6");
        highScoreGUI.Text = RuntimeServices.op_Addition(RuntimeServices.op_Addition("YOUR\u0020HIGHSCORE\u0020IS\u0020",highScore.ToString("0.0")),"\u0020POINTS");
    }
}
