/*
 * Handles the pause panel's buttons: resume, change scene or quit. OnResumed undoes what
 * Pause_Scripts.OnClicksPause set, then fades the panel out in real-time steps and deactivates it.
 * GoToScene restores Time.timeScale first because the value stays at 0 across scene loads.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Pause_Menu : MonoBehaviour {

    public Button Pause;
    public GameObject panels;

    public void OnResumed()
    {
        Pause.GetComponent<Pause_Scripts>().isPaused = false;
        Pause.interactable = true;
        Time.timeScale = 1f;
        StartCoroutine("FadeOut");
    }

    public void GoToScene(string scenes)
    {
        Time.timeScale = 1f;
        SceneManager.LoadScene(scenes);
    }
    public void Exits()
    {
        Application.Quit();
    }

    IEnumerator FadeOut()
    {
        CanvasGroup groups = panels.GetComponent<CanvasGroup>();
        yield return new WaitForSecondsRealtime(0.1f);
        while (groups.alpha > 0)
        {
            groups.alpha -= 0.05f;
            yield return new WaitForSecondsRealtime(0.05f);
        }
        panels.SetActive(false);
    }
}
