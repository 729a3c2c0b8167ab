/*
 * Moves a fired projectile and trades its damage value against whatever enemy it hits. Start
 * launches it along its up direction with a random per-axis slowdown and destroys it after three
 * seconds. A hit on an Enemies or Boss object changes both damage values, and Update removes the
 * bullet once its own value drops below 0.01.
 */
using UnityEngine;

public class Bullet : MonoBehaviour {

    private Rigidbody2D rb2d;
    public float demage;
    public float speed;
    private float timer = 3.0f;
    public float health = 10;
    public float Accuracy = 100;
	void Start () {
        health = demage;
        rb2d = gameObject.GetComponent<Rigidbody2D>();
        rb2d.velocity = transform.up * speed;
        // Each axis gets its own random factor between Accuracy/100 and 1. Accuracy 100 keeps the
        // velocity exact, while 50 can cut either axis to half.
        rb2d.velocity = new Vector2(rb2d.velocity.x * Random.Range(Accuracy/100, 1), rb2d.velocity.y * Random.Range(Accuracy / 100, 1));

        Destroy(gameObject, timer);
    }

    // Update is called once per frame
    void Update()
    {
        if(demage < 0.01)
        {
           Destroy(gameObject);
        }
	}

    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.collider.CompareTag("Enemies") || other.collider.CompareTag("Boss"))
        {
            if(other.collider.gameObject.GetComponent<Enemesis>().isOneHit)
            {
                other.gameObject.GetComponent<Enemesis>().demage -= 999999;
            }
            else
            if (other.collider.gameObject.GetComponent<Enemesis>().demage > 0)
            {
                // Each side loses the other's value. A 30 bullet hitting a 50 enemy leaves the
                // enemy at 20 and the bullet at -20, so the bullet is destroyed on the next
                // Update.
                float temp = other.gameObject.GetComponent<Enemesis>().demage;
                other.gameObject.GetComponent<Enemesis>().demage -= demage;
                demage -= temp;
                
            }
            else
            {
                // An enemy already at or below zero gets the values added instead. For example, an
                // enemy at -5 hit by a 30 bullet leaves both at 25.
                float temp = other.gameObject.GetComponent<Enemesis>().demage;
                other.gameObject.GetComponent<Enemesis>().demage += demage;
                demage += temp;
                
            }
        }
    }

}
