/*
 * Tracks elapsed time and collected stars in static fields that other scripts update, and shows
 * both on two SpriteText labels each frame. Awake clears those statics and zeroes the FinalTime
 * and FinalStars preferences; Drive starts the timer.
 */
using System;
using UnityEngine;

[Serializable]
public class scorekeeper : MonoBehaviour {
    /// <summary>
    /// Static, so every pickup adds to one shared total that outlives a scene until Awake resets
    /// it.
    /// </summary>
    [NonSerialized] public static int totalStarScore;
    public SpriteText timerGUI;
    public SpriteText starGUI;
    [NonSerialized] public static float myTimer;
    public bool runTimer;
    [NonSerialized] public static bool driving;
    public scorekeeper() {
    }
    public virtual void Awake() {
        PlayerPrefs.SetFloat("FinalTime", 0f);
        PlayerPrefs.SetFloat("FinalStars", 0f);
        driving = false;
        myTimer = 0;
        totalStarScore = 0;
    }
    public virtual void Start() {
        driving = false;
        // Each FindGameObjectWithTag call needs an object with that tag in the scene.
        Vector3 drivePosition = GameObject.FindGameObjectWithTag("driveGUI").transform.position;
        drivePosition.y = -5000;
        GameObject.FindGameObjectWithTag("driveGUI").transform.position = drivePosition;
        Vector3 brakePosition = GameObject.FindGameObjectWithTag("brakeGUI").transform.position;
        brakePosition.y = -5000;
        GameObject.FindGameObjectWithTag("brakeGUI").transform.position = brakePosition;
        driving = false;
        simpleTraktorTest.motor_max = 150;
        // After these steps both tagged GUI objects end at y = 0.
        drivePosition = GameObject.FindGameObjectWithTag("driveGUI").transform.position;
        drivePosition.y = 0;
        GameObject.FindGameObjectWithTag("driveGUI").transform.position = drivePosition;
        brakePosition = GameObject.FindGameObjectWithTag("brakeGUI").transform.position;
        brakePosition.y = 0;
        GameObject.FindGameObjectWithTag("brakeGUI").transform.position = brakePosition;
    }
    public virtual void Update() {
        // Counts only after Drive; Brake clears driving but leaves runTimer set, so the timer
        // keeps running.
        if(runTimer) myTimer += Time.deltaTime;
        timerGUI.Text = myTimer.ToString("0.0");
        starGUI.Text = totalStarScore.ToString();
    }
    public virtual void Drive() {
        driving = true;
        runTimer = true;
    }
    public virtual void Brake() {
        driving = false;
    }
}
