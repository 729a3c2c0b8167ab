/*
 * Spawns enemies, meteors and three bosses from the stuff prefab array at random points around the
 * origin. Start launches six independent coroutines. The regular and meteor spawners read
 * spawn_delays on every loop, so as the decrementor shortens it, both spawn faster. stuff must
 * hold at least five prefabs, at indexes 0 to 4.
 */
using UnityEngine;
using System.Collections;

public class Creators : MonoBehaviour {
    public float random_location;
	// Use this for initialization
	void Start () {
        StartCoroutine("spawner_routine");
        StartCoroutine("meteor_routine");
        StartCoroutine("spawn_decrementor");
        StartCoroutine("BossKroco1_routine");
        StartCoroutine("BossKroco2_routine");
        StartCoroutine("BossKroco3_routine");
    }

    public float spawn_delays;
    public float yay;
    public float xax;
    public GameObject[] stuff;
  
    void Spawn(GameObject nowspawning)
    {
        GameObject spawned =(GameObject) Instantiate(nowspawning);
        // The int overload of Random.Range excludes the upper bound, so x is 1 to 4 and picks one
        // of four quadrants. The offsets keep each object at least xax and yay away from the
        // origin on each axis.
        int x = Random.Range(1,5);
        if (x == 1)
        {
            spawned.GetComponent<Transform>().localPosition = new Vector3(Random.Range(xax, random_location + xax), Random.Range(yay, random_location + yay), 0);
        }
        else if (x == 2)
        {
            spawned.GetComponent<Transform>().localPosition = new Vector3(-Random.Range(xax, random_location + xax), Random.Range(yay, random_location + yay), 0);
        }
        else if (x == 3)
        {
            spawned.GetComponent<Transform>().localPosition = new Vector3(Random.Range(xax, random_location + xax), -Random.Range(yay, random_location + yay), 0);
        }
        else if (x == 4)
        {
            spawned.GetComponent<Transform>().localPosition = new Vector3(-Random.Range(xax, random_location + xax), -Random.Range(yay, random_location + yay), 0);
        }
        
    }

    IEnumerator spawner_routine()
    {
        while(true)
        {
            Spawn(stuff[0]);
            yield return new WaitForSeconds(spawn_delays);
        }
    }

    IEnumerator meteor_routine()
    {
        while(true)
        {
            yield return new WaitForSeconds(spawn_delays * 10);
            Spawn(stuff[1]);
        }
    }

    IEnumerator spawn_decrementor()
    {
        while(spawn_delays > 0.2f)
        {
            // Every 60 seconds the delay drops by 0.05, and the loop stops once the delay is no
            // longer above 0.2. Starting from 1.0, this takes about 16 minutes.
            spawn_delays -= 0.05f;
            yield return new WaitForSeconds(60);
        }
    }


    IEnumerator BossKroco1_routine()
    {
        while (true)
        {
            // Real-time waits keep counting while Time.timeScale is zero, so the boss timers keep
            // running during a pause.
            yield return new WaitForSecondsRealtime(60);
            Spawn(stuff[2]);
        }
    }

    IEnumerator BossKroco2_routine()
    {
        while (true)
        {
            yield return new WaitForSecondsRealtime(180);
            Spawn(stuff[3]);
        }
    }
    IEnumerator BossKroco3_routine()
    {
        while (true)
        {
            yield return new WaitForSecondsRealtime(300);
            Spawn(stuff[4]);
        }
    }
}
