/*
 * Scales the object toward an integer charge level. Each enemy contact lowers the charge by one,
 * and a coroutine raises it by one every two seconds, up to 3.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Shield : MonoBehaviour {

    public float regenerate_speed = 5f;

    int shield_state = 3;
    // Use this for initialization
    void Start () {
        StartCoroutine("Recharge");
	}
	
	// Update is called once per frame
	void Update () {
        if (shield_state != transform.localScale.x)
        {
            float difference = shield_state - transform.localScale.x;
            // Growth is proportional to the remaining gap, so it eases in. Going from 1 toward 3
            // at rate 5, a 0.02 s frame adds 2 * 5 * 0.02 = 0.2.
            float speed = difference * regenerate_speed * Time.deltaTime;

            transform.localScale = new Vector3(transform.localScale.x + speed, transform.localScale.y + speed, 1f);
        }
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Enemies"))
        {
            other.gameObject.GetComponent<Enemesis>().demage -= 9999;
            shield_state -= 1;
        }
    }

    IEnumerator Recharge ()
    {
        while (true)
        {
            if (Mathf.Round(shield_state) >= 3)
            {
                // Resets to the cap on every tick once it is reached.
                shield_state = 3;
            } else
            {
                shield_state += 1;
            }
            yield return new WaitForSeconds(2f);
        }
    }
}
