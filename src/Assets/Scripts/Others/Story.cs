/*
 * Plays the opening story as typed lines with background and animation changes, then loads the
 * Test scene. Start shows the dark layer and advances to step 1 after four seconds. Each click
 * after a line finishes typing increments storyStep, and StoryControl runs that step's text and
 * effects. Pressing Escape skips straight to Test behind the loading screen.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

public class Story : MonoBehaviour {


    public Text storyTxt;
    private string storyContent;

    public bool allowToNext;
    public GameObject nextIndicator;
    public GameObject textContainer;
    public GameObject mainCamera;
    public GameObject darkLayer;
    /// <summary>
    /// Tells ChangeBG which background swap to make; it is kept separately from storyStep.
    /// </summary>
    private int step;
		public GameObject transition;
    public GameObject loadingScreen;
		public GameObject earth;
		public GameObject bg1;
		public GameObject bg2;
		public GameObject bg3;
    private int storyStep;
    private float letterPause = 0.1f;

    public bool allowToType = true;





    // Use this for initialization
    void Start () {

        textContainer.SetActive(false);
        darkLayer.SetActive(true);

        Invoke("NextStoryStep", 4f);
	}

	// Update is called once per frame
	void Update () {

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            loadingScreen.SetActive(true);
            SceneManager.LoadScene("Test");
        }
        if (Input.GetMouseButtonDown(0) && allowToNext)
        {
            allowToNext = false;
            allowToType = true;
            nextIndicator.SetActive(false);
            NextStoryStep();
        }
        // This branch runs only while a line is typing. Holding the mouse speeds the letters to
        // 0.03 seconds, and releasing restores 0.1. The click that advanced the step also counts
        // here, so each new line starts fast until the button is released.
        if (!allowToNext && !allowToType)
        {
            if (Input.GetMouseButtonDown(0))
            {
                letterPause = 0.03f;
            }
            if (Input.GetMouseButtonUp(0))
            {
                letterPause = 0.1f;
            }
        }
    }



    private void StoryControl()
    {

        switch (storyStep)
        {
            case 0:
							bg1.SetActive(true);
                break;
            case 1:
                textContainer.SetActive(true);
                storyContent = "In the year of 2089, Alpha centaury galaxy and Bimasakti galaxy is distrubing each other" ;
                WriteTextOnScreen();
                break;

            case 2:
                storyContent = "The impact is the earth gravity unstable and cause the human suffering and panicked";
                WriteTextOnScreen();
                earth.GetComponent<Animator>().SetBool("shake", true);
                break;
            case 3:
							// Steps 3 and 4 start the transition animation. The background swaps
							// at 0.5 seconds while trans is still true, and trans is cleared at 1
							// second. The step value picks either bg1 to bg2 or bg2 to bg3.
							transition.GetComponent<Animator> ().SetBool ("trans", true);
							step = 2;
							Invoke ("ChangeBG", 0.5f);
							Invoke ("FalsingTrans", 1f);




                storyContent = "Strong gravity of earth is pulling any unknown space object towards its";
                // Typing starts at once and runs alongside the transition.
                WriteTextOnScreen();
                break;
						case 4:
							transition.GetComponent<Animator> ().SetBool ("trans", true);
							step = 3;
							Invoke ("ChangeBG", 0.5f);
							Invoke ("FalsingTrans", 1f);
                storyContent = "Then NASA create the big weapon to dealing with the asteroid and other object to protect humanity from extinction";    
                WriteTextOnScreen();
                break;
                case 5:
                storyContent = "The earth is sending the HELP SIGNAL";
                WriteTextOnScreen();
                break;
                case 6:
                storyContent = "LET'S SAVE OUR BELOVED EARTH";
                WriteTextOnScreen();
                break;
                case 7:
                // The click after the last line shows the loading screen and then loads Test.
                loadingScreen.SetActive(true);
                SceneManager.LoadScene("Test");
                break;
        }
    }



    private void WriteTextOnScreen()
    {


        if (allowToType)
            StartCoroutine(StartTyping());
        // This flag is cleared even when typing did not start, so Update must set it again before
        // the next line can type.
        allowToType = false;
    }

    IEnumerator StartTyping()
    {

        storyTxt.text = string.Empty;
        foreach (char letter in storyContent.ToCharArray())
        {

            storyTxt.text += letter;
            yield return new WaitForSeconds(letterPause);
            if (storyTxt.text.Length >= storyContent.Length)
            {
                nextIndicator.SetActive(true);
                allowToNext = true;
            }

        }



    }

    private void NextStoryStep()
    {
        storyStep++;
        StoryControl();
    }
		private void ChangeBG(){
			// The two checks are separate ifs, but step holds a single value, so at most one swap
			// runs.
			if (step == 2) {
				bg2.SetActive (true);
				bg1.SetActive (false);
			} if (step == 3) {
				bg3.SetActive (true);
				bg2.SetActive (false);
			}
		}
		private void FalsingTrans(){
	
			transition.GetComponent<Animator> ().SetBool ("trans", false);
		}
}
