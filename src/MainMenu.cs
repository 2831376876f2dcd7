/*
 * Handles the menu buttons that lead from the start screen to tractor choice, then track choice,
 * then a level. Each tractor button saves its number under Tracktor, which TraktorSmoothFollow
 * reads once the level loads. Each forward step moves the preloader-tagged object to a fixed spot
 * before asking Unity to load the next scene by name.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour
{
    public MainMenu()
    {
    }

    public virtual void StartGame()
    {
        // FindGameObjectWithTag returns null when no active object has the preloader tag, and
        // reading transform from null throws, so the scene load would never be reached.
        GameObject.FindGameObjectWithTag("preloader").transform.position = new Vector3(0, -10, -30);
        Application.LoadLevel("ChooseTractor");
    }

    public virtual void ChooseTractor1()
    {
        // The key spelling Tracktor must match the one TraktorSmoothFollow.Awake reads, or the
        // level sees 0 and follows no chosen tractor.
        PlayerPrefs.SetInt("Tracktor", 1);
        GameObject.FindGameObjectWithTag("preloader").transform.position = new Vector3(0, -10, -30);
        Application.LoadLevel("ChooseTrack");
    }

    public virtual void ChooseTractor2()
    {
        PlayerPrefs.SetInt("Tracktor", 2);
        GameObject.FindGameObjectWithTag("preloader").transform.position = new Vector3(0, -10, -30);
        Application.LoadLevel("ChooseTrack");
    }

    public virtual void ChooseTractor3()
    {
        PlayerPrefs.SetInt("Tracktor", 3);
        GameObject.FindGameObjectWithTag("preloader").transform.position = new Vector3(0, -10, -30);
        Application.LoadLevel("ChooseTrack");
    }

    public virtual void ChooseTractor4()
    {
        PlayerPrefs.SetInt("Tracktor", 4);
        GameObject.FindGameObjectWithTag("preloader").transform.position = new Vector3(0, -10, -30);
        Application.LoadLevel("ChooseTrack");
    }

    public virtual void ChooseTractor5()
    {
        PlayerPrefs.SetInt("Tracktor", 5);
        GameObject.FindGameObjectWithTag("preloader").transform.position = new Vector3(0, -10, -30);
        Application.LoadLevel("ChooseTrack");
    }

    public virtual void ChooseTractor6()
    {
        PlayerPrefs.SetInt("Tracktor", 6);
        GameObject.FindGameObjectWithTag("preloader").transform.position = new Vector3(0, -10, -30);
        Application.LoadLevel("ChooseTrack");
    }

    /// <summary>
    /// Track buttons leave the saved Tracktor value as it is; track N loads the scene named level
    /// plus N padded to two digits, e.g. track 1 loads level01 and track 10 loads level10.
    /// </summary>
    public virtual void ChooseTrack1()
    {
        GameObject.FindGameObjectWithTag("preloader").transform.position = new Vector3(0, -10, -30);
        Application.LoadLevel("level01");
    }

    public virtual void ChooseTrack2()
    {
        GameObject.FindGameObjectWithTag("preloader").transform.position = new Vector3(0, -10, -30);
        Application.LoadLevel("level02");
    }

    public virtual void ChooseTrack3()
    {
        GameObject.FindGameObjectWithTag("preloader").transform.position = new Vector3(0, -10, -30);
        Application.LoadLevel("level03");
    }

    public virtual void ChooseTrack4()
    {
        GameObject.FindGameObjectWithTag("preloader").transform.position = new Vector3(0, -10, -30);
        Application.LoadLevel("level04");
    }

    public virtual void ChooseTrack5()
    {
        GameObject.FindGameObjectWithTag("preloader").transform.position = new Vector3(0, -10, -30);
        Application.LoadLevel("level05");
    }

    public virtual void ChooseTrack6()
    {
        GameObject.FindGameObjectWithTag("preloader").transform.position = new Vector3(0, -10, -30);
        Application.LoadLevel("level06");
    }

    public virtual void ChooseTrack7()
    {
        GameObject.FindGameObjectWithTag("preloader").transform.position = new Vector3(0, -10, -30);
        Application.LoadLevel("level07");
    }

    public virtual void ChooseTrack8()
    {
        GameObject.FindGameObjectWithTag("preloader").transform.position = new Vector3(0, -10, -30);
        Application.LoadLevel("level08");
    }

    public virtual void ChooseTrack9()
    {
        GameObject.FindGameObjectWithTag("preloader").transform.position = new Vector3(0, -10, -30);
        Application.LoadLevel("level09");
    }

    public virtual void ChooseTrack10()
    {
        GameObject.FindGameObjectWithTag("preloader").transform.position = new Vector3(0, -10, -30);
        Application.LoadLevel("level10");
    }

    public virtual void BackToMenu()
    {
        // Unlike the forward steps, this handler does not move the preloader object before
        // loading.
        Application.LoadLevel("ChooseTractor");
    }

    /// <summary>
    /// FindObjectOfType returns null when no ResultViewController is loaded, and the call on the
    /// null result then throws.
    /// </summary>
    public virtual void ShareToFacebook()
    {
        ((ResultViewController)Object.FindObjectOfType(typeof(ResultViewController))).ShareButtonPressed();
    }

    public virtual void Main()
    {
    }
}
