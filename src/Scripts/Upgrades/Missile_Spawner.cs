/*
 * Once started, makes a copy of the missile template at this object's position, waits launch_delay
 * seconds, and repeats for as long as the coroutine runs.
 */
using UnityEngine;
using System.Collections;

public class Missile_Spawner : MonoBehaviour {

    public GameObject missile;
    public float launch_delay;
	// Use this for initialization
	void Start () {
        StartCoroutine("launch_routine");
	}

    IEnumerator launch_routine()
    {
        while(true)
        {
            GameObject launched = (GameObject)Instantiate(missile);
            launched.GetComponent<Transform>().localPosition = transform.position;
            yield return new WaitForSeconds(launch_delay);
        }
    }
}
