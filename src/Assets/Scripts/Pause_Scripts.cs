/*
 * Pauses the game by setting Time.timeScale to 0, disabling its own button and fading the panel
 * in. Pause_Menu.OnResumed reverses each of these steps.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class Pause_Scripts : MonoBehaviour {

    public bool isPaused;
    public GameObject panels;
    public void OnClicksPause()
    {
        isPaused = true;
        Time.timeScale = 0f;
        gameObject.GetComponent<Button>().interactable = false;
        StartCoroutine("FadeIn");
    }

    IEnumerator FadeIn()
    {
        panels.SetActive(true);
        CanvasGroup groups = panels.GetComponent<CanvasGroup>();
        // Uses real-time waits because scaled waits would never finish while timeScale is 0.
        // Starting from an alpha of 0, the fade takes about 20 steps of 0.05 seconds.
        yield return new WaitForSecondsRealtime(0.1f);
        while (groups.alpha < 1)
        {
            groups.alpha += 0.05f;
            yield return new WaitForSecondsRealtime(0.05f);
        }
    }
}
