/*
 * Types a fixed credits text onto aboutTxt, one letter every 0.03 seconds, when the scene starts.
 * allowToType gates WriteTextOnScreen so only one typing coroutine starts. allowToNext turns true
 * once the whole text is on screen, and a click then resets both flags.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

public class About : MonoBehaviour {


    public Text aboutTxt;
    private string aboutContent;

    public bool allowToNext;
    private int storyStep;
    private float letterPause = 0.03f;

    public bool allowToType = true;





    // Use this for initialization
    void Start () {

        StoryControl();
	}
	
	// Update is called once per frame
	void Update () {


        if (Input.GetMouseButtonDown(0) && allowToNext)
        {
            allowToNext = false;
            allowToType = true;
            
        }

    }


    
    private void StoryControl()
    {

            aboutContent = "This Game is Developed By :\nGLOBAL GAME JAM 2017 TEAM (Quiet Harbor || Pelabuhan Tenang)\n\nProgrammer 1 : Rian Pratama\nProgrammer 2: Budi Santoso\nArtist : Sari Wulandari\nMusic Designer: Dani Kurnia\n\nTHANKS FOR PLAYING";
          
       

            WriteTextOnScreen();
    }

    

    private void WriteTextOnScreen()
    {
       

        if(allowToType)
        StartCoroutine(StartTyping());
        // This flag is cleared even when no coroutine started, so later calls do nothing until
        // Update sets it again.
        allowToType = false;
    }

    IEnumerator StartTyping()
    {
            
            aboutTxt.text = string.Empty;
            foreach (char letter in aboutContent.ToCharArray())
            {
                
                aboutTxt.text += letter;
                yield return new WaitForSeconds(letterPause);
            // The check runs after the wait, so allowToNext turns on one pause after the last
            // letter appears.
            if(aboutTxt.text.Length >= aboutContent.Length)
                {
                  allowToNext = true;
                }

            }
          
  
         
    }

    private void NextStoryStep()
    {
        storyStep++;
        StoryControl();
    }


    public void BackToMainMenu()
    {
        Debug.Log("back to main menu");
        SceneManager.LoadScene("Main_Menu");
    }
}
