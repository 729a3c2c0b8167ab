/*
 * Switches between two help pages. Next shows the second page and the Prev button, and Prev
 * restores the first page with the Next button. Start hides Prev, so the first page is the
 * starting state. BackToMainMenu loads Main_Menu.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class Help : MonoBehaviour {


    public GameObject first;
    public GameObject second;
    public GameObject nextBtn;
    public GameObject prevBtn;


	// Use this for initialization
	void Start () {
        prevBtn.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}


    public void Next()
    {
        first.SetActive(false);
        second.SetActive(true);
        prevBtn.SetActive(true);
        nextBtn.SetActive(false);
    }
    public void Prev()
    {
        first.SetActive(true);
        second.SetActive(false);
        prevBtn.SetActive(false);
        nextBtn.SetActive(true);
    }

    public void BackToMainMenu()
    {
        SceneManager.LoadScene("Main_Menu");
    }
}
