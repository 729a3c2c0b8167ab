/*
 * Refreshes the HUD each frame from Control.controls. It shows population as text with
 * dot-separated thousands, eases the health bar toward population divided by init_population, and
 * writes the score line.
 */
using UnityEngine;
using UnityEngine.UI;

public class Data_Update : MonoBehaviour {


    public float speed;

    

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if(Control.controls.population > 999)
        {
            string dotted = string.Empty;

            string digits = Control.controls.population.ToString();
            for (int i = 0; i < digits.Length; i++)
            {
                int space = digits.Length % 3;
                // Dots go before every third digit counted from the right. For 1234567 the length
                // is 7 and space is 1, so dots land before indexes 1 and 4, giving 1.234.567.
                if (i > 0 && (i-space)%3==0)
                {
                    dotted += ".";
                }
                dotted += digits[i];
            }
            gameObject.transform.FindChild("Health").GetComponentInChildren<Text>().text = dotted;
               
        }
        else
        gameObject.transform.FindChild("Health").GetComponentInChildren<Text>().text = Control.controls.population.ToString();

        float amount = (float)Control.controls.population / Control.controls.init_population;

        if (amount != gameObject.transform.FindChild("Health").GetComponent<Image>().fillAmount)
        {
            float difference = (gameObject.transform.FindChild("Health").GetComponent<Image>().fillAmount - amount);
            // Moves the bar by a fraction speed*deltaTime of the remaining gap. With fill 1,
            // target 0.5, speed 2 and deltaTime 0.02, the bar drops to 0.98.
            gameObject.transform.FindChild("Health").GetComponent<Image>().fillAmount -= speed * Time.deltaTime * difference;
             
        }

        gameObject.transform.FindChild("High_Score").GetComponent<Text>().text = "Score : " + Control.controls.score;
    }
}
