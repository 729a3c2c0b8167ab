/*
 * Shows the saved high score one real-time second after the scene starts, reading the JSON file
 * that Control.Lose writes into a PlayerData. Holding A, S and D deletes that file once per load
 * of this component. The labels keep whatever they already show.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.IO;
using System;


[Serializable]
class PlayerDatas
{
    public float scored = 100;
    public string name = "Nope";
}
public class HIGH_SCR : MonoBehaviour {

    public Text names;
    public Text score;
    private bool isReset = false;


	// Use this for initialization
	void Start () {
        StartCoroutine("Loaded");
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKey(KeyCode.A)&& Input.GetKey(KeyCode.S) && Input.GetKey(KeyCode.D) && !isReset)
        {
            isReset = true;
            File.Delete(Application.persistentDataPath + "/Highscore.hsc");
            Debug.Log("See ya");
        }
	}

    IEnumerator Loaded()
    {
        yield return new WaitForSecondsRealtime(1f);
        PlayerData PD = new PlayerData();
        if (File.Exists(Application.persistentDataPath + "/Highscore.hsc"))
        {
            // JsonUtility replaces the default values with the stored name and score.
            PD = JsonUtility.FromJson<PlayerData>(File.ReadAllText(Application.persistentDataPath + "/Highscore.hsc"));

            names.text = PD.name;
            score.text = PD.scored.ToString();
        }
        else
        {
            names.text = "Not Yet";
            score.text = "Not Yet";
        }
    }
}
