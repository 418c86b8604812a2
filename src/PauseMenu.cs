/*
 * Toggles a pause panel with the Escape key or a call to Menu. Pausing shows the panel at once.
 * Resuming plays the animation on res and hides the panel half a second later. GameIsPaused is
 * static, so it is shared by every PauseMenu and persists across scene loads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class PauseMenu : MonoBehaviour
{
    public static bool GameIsPaused=false;
    public GameObject PauseMenuUI;
    public Animator res;


    //Triggered Immediatly when the gameObject is created
    void Awake()
    {
        // Time scale is reset to normal only when no pause flag carried over.
        if (GameIsPaused == false)
        {
            Time.timeScale = 1f;
        }
    }


    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            Menu();
        }
    }
    public void Menu()
    {
        if (GameIsPaused)
        {
            resume();
        }
        else
        {
            Pause();
        }
    }

    void resume()
    {
        StartCoroutine(ResumeAfterAnimation());
    }

    IEnumerator ResumeAfterAnimation()
    {
        res.Play("ButtonAnimation");
        // GameIsPaused stays true during this wait, so a Menu call in that half second starts
        // another resume.
        yield return new WaitForSeconds(.5f);
        PauseMenuUI.SetActive(false);
        GameIsPaused = false;
        yield break;
    }
    void Pause()
    {
        PauseMenuUI.SetActive(true);
        GameIsPaused = true;
    }
}
