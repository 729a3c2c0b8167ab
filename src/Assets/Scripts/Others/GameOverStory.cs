/*
 * Plays the game-over message as typed lines. Start shows the dark layer and advances to step 1
 * after four seconds. Each click after a line finishes increments storyStep, StoryControl picks
 * that step's text, and StartTyping writes it letter by letter. Pressing Escape loads the Test
 * scene at any time.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

public class GameOverStory : MonoBehaviour {


    public Text storyTxt;
    private string storyContent;

    public bool allowToNext;
    public GameObject nextIndicator;
    public GameObject textContainer;
    public GameObject mainCamera;
    public GameObject darkLayer;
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
            SceneManager.LoadScene("Test");
        }
        if (Input.GetMouseButtonDown(0) && allowToNext)
        {
            allowToNext = false;
            allowToType = true;
            nextIndicator.SetActive(false);
            NextStoryStep();
        }
        // This branch runs only while a line is typing. Holding the mouse drops the pause to 0.03
        // seconds, and releasing restores 0.1. The click that advanced a step also reaches here in
        // the same frame, so a new line starts fast until the button is released.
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
                break;
            case 1:
                textContainer.SetActive(true);
                storyContent = "So you are failed to protect the earth" ;
                WriteTextOnScreen();
                break;
                
            case 2:
                storyContent = "There is no hope for you. Good Bye";
                WriteTextOnScreen();
                break;
            // No case matches after step 3, so the click after the last line only increments
            // storyStep and nothing more appears.
            case 3:
                storyContent = "THE EARTH IS DESTROYED. GAME OVER";
                WriteTextOnScreen();
                break;
               
        }
    }

    

    private void WriteTextOnScreen()
    {
       

        if(allowToType)
        StartCoroutine(StartTyping());
        allowToType = false;
    }

    IEnumerator StartTyping()
    {
            
            storyTxt.text = string.Empty;
            foreach (char letter in storyContent.ToCharArray())
            {
                
                storyTxt.text += letter;
                yield return new WaitForSeconds(letterPause);
            // This runs after the wait that follows the last letter, which is when the next
            // indicator appears.
            if(storyTxt.text.Length >= storyContent.Length)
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


}
