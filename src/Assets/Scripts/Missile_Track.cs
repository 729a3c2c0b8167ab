/*
 * Drives a homing missile. It flies slowly straight ahead until a trigger contact with an Enemies
 * object gives it a target. From then on it turns to face that target each frame and moves at full
 * speed. On collision it trades damage the way Bullet does. It copies Control's bullet_damage at
 * Start and destroys itself after five seconds.
 */
using UnityEngine;

public class Missile_Track : MonoBehaviour {

    public GameObject target;
    public float speed;
    private Rigidbody2D rb2d;
    public float demage = 1500;
	// Use this for initialization
	void Start () {
        demage = Control.controls.bullet_damage;
        
        rb2d = gameObject.GetComponent<Rigidbody2D>(); 
        rb2d.velocity = transform.up * speed/5 ;
        Destroy(gameObject, 5.0f);

        
    }

    // Update is called once per frame
    void Update()
    {

        if(demage < 0.01)
        {
            Destroy(gameObject);
        }
        // A destroyed target compares equal to null in Unity, so the missile falls back to slow
        // straight flight.
        if (target == null)

        {
            rb2d.velocity = transform.up * speed / 5;
        }
        else
        {
            float rotateZ = Mathf.Atan2(target.transform.position.y - transform.position.y, target.transform.position.x - transform.position.x) * Mathf.Rad2Deg - 90;
            transform.rotation = Quaternion.Euler(0, 0, rotateZ);
            rb2d.velocity = transform.up * speed; 
            
        }

    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Enemies")){
            // Keeps the first enemy it senses; objects tagged Boss are never picked as targets.
            if(target == null)
            target = other.gameObject;
        }
        
    }

    void OnCollisionEnter2D(Collision2D other)
    {
        if(other.collider.CompareTag("Enemies"))
        {
            if(other.collider.gameObject.GetComponent<Enemesis>().isOneHit)
            {
                other.gameObject.GetComponent<Enemesis>().demage -= 999999;
            }
            else
            if (other.collider.gameObject.GetComponent<Enemesis>().demage > 0)
            {
                // For example, a 40 missile against a 25 enemy leaves the enemy at -15 and the
                // missile at 15, so the missile keeps flying.
                float temp = other.gameObject.GetComponent<Enemesis>().demage;
                other.gameObject.GetComponent<Enemesis>().demage -= demage;
                demage -= temp;

            }
            else
            {
                float temp = other.gameObject.GetComponent<Enemesis>().demage;
                other.gameObject.GetComponent<Enemesis>().demage += demage;
                demage += temp;

            }
        }
    }
	
}
