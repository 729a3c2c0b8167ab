/*
 * Runs the player's cannon and the game's economy. A coroutine trickles score up, each mouse shot
 * spends bullet_cost and sets up a new Bullet, and enemies in the trigger reduce population. When
 * population reaches zero, Lose saves the high score and loads the game-over scene. The static
 * controls field is set in Awake, so other scripts can read it only after this object has awoken.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using System.IO;
using System;


/// <summary>
/// Holds the fields written to the high-score file. JsonUtility needs the Serializable attribute
/// and public fields to write and read them.
/// </summary>
[Serializable]
class PlayerData
{
    public float scored = 0;
    public string name = "Testing";
}
public class Control : MonoBehaviour {

    public int population;
    public float burn_damage;
    public float reload_time;
    public GameObject Bullet;
    public float bullet_damage;
    public float bullet_scale;
    public float bullet_speed;
    public int bullet_cost;
    public float Accuracy;
    public AudioClip shot;
    public int score;
    private bool cooldown = false;
    public static Control controls;

    public int init_population = 1000000;
    void Awake()
    {
        controls = this;
        gameObject.GetComponent<Rigidbody2D>().angularVelocity = 180;


        StartCoroutine("Score_Trickle");
    }

    // Update is called once per frame
    void Update () {
        

        if (population <= 0 && !Cheat_Check.isCheating)
        {
            
            Lose();
        }
        if (Input.GetMouseButton(0) && !cooldown && score>0)
        {
            Vector3 difs = Input.mousePosition;
            int Heights = Camera.main.pixelHeight;
            int Widths = Camera.main.pixelWidth;

            difs.x = (difs.x - Widths / 2f);
            difs.y = (difs.y - Heights / 2f);

            // This is the angle of the mouse from the screen centre. The bullet is rotated by this
            // value minus 90 because it moves along its up axis. A click straight to the right
            // gives 0 here and -90 for the rotation, which points the bullet's up axis to the
            // right.
            float angles = Mathf.Atan2(difs.y, difs.x) * Mathf.Rad2Deg;

            GameObject bullet = (GameObject)Instantiate(Bullet);

            AudioSource.PlayClipAtPoint(shot, Vector3.zero);

            bullet.GetComponent<Transform>().localScale = new Vector3(bullet_scale, bullet_scale, 1); 
            bullet.GetComponent<Transform>().rotation = Quaternion.Euler(0, 0, angles - 90);
            bullet.GetComponent<Bullet>().speed = bullet_speed;
            bullet.GetComponent<Bullet>().demage = bullet_damage;
            bullet.GetComponent<Bullet>().Accuracy = Accuracy;
            cooldown = true;
            // The cds coroutine clears cooldown after reload_time, which limits the fire rate.
            StartCoroutine("cds");
            // The firing check only needs score above zero, so a shot can push it negative; for
            // example, 3 - 5 gives -2.
            score -= bullet_cost;
        }
	
	}

    IEnumerator cds()
    {
        
            yield return new WaitForSeconds(reload_time);
        cooldown = false;
    }


    IEnumerator Score_Trickle()
    {
        while(true)
        {
            // Adds one point per half second of scaled time, about two points a second. It stops
            // counting while Time.timeScale is zero.
            score+=1;
            yield return new WaitForSeconds(0.5f);
        }
    }

    void OnTriggerStay2D(Collider2D other)
    {
        if(other.CompareTag("Enemies") || other.CompareTag("Boss"))
        {
            if(other.gameObject.GetComponent<Enemesis>().demage > 0)
            { 
            // The cast drops the fraction, so 12.7 damage removes 12. An enemy already at or below
            // zero is removed without reducing population.
            population -= (int)other.GetComponent<Enemesis>().demage;
            }
            Destroy(other.gameObject);
        }
    }

    void Lose()
    {
        
        PlayerData PD = new PlayerData();
        PD.scored = score;
        PD.name = PlayerPrefs.GetString("Name");
        if (!File.Exists(Application.persistentDataPath + "/Highscore.hsc"))
        {
            Debug.Log("File Created from Null");
            File.WriteAllText(Application.persistentDataPath + "/Highscore.hsc", JsonUtility.ToJson(PD));
        }
        else
        {
            
            PlayerData saved = null;
            try
            {
                // A malformed file throws ArgumentException and is handled as if no record
                // existed, so the new score overwrites it.
                saved = JsonUtility.FromJson<PlayerData>(File.ReadAllText(Application.persistentDataPath + "/Highscore.hsc"));
            }
            catch (ArgumentException)
            {
                saved = null;
            }
            if (saved == null || saved.scored < PD.scored)
            {

                File.WriteAllText(Application.persistentDataPath + "/Highscore.hsc", JsonUtility.ToJson(PD));
                Debug.Log("new High Score");
                Debug.Log(PD.scored);
            }
                
        }
        SceneManager.LoadScene("gameover");
    }



}
