/*
 * Sets up an incoming enemy or boss and awards its points when its demage value falls below 0.01.
 * Bullet and Missile_Track hits are what wear that value down. Control subtracts the same demage
 * value from population if the enemy reaches the planet.
 */
using UnityEngine;

public class Enemesis : MonoBehaviour {

	public GameObject target;
    private Rigidbody2D rb2d;
    public bool isOneHit;
	public float health = 100;
	public float speed = 1;
    public float Accuracy = 100;
	public float demage = 5;
	public float mass = 1;
    public int point = 100;
    public bool isRandom_Rotation = true;
    private bool once = true;
    public float boss_rspawn_time = 30f;
	// Use this for initialization
	void Start () {
        health = demage;
		rb2d = gameObject.GetComponent<Rigidbody2D>();
		// Uses the negated position rotated into the object's orientation. With no rotation this
		// points at the world origin, and the speed grows with distance from it.
		rb2d.velocity = -transform.TransformDirection (transform.position) * speed;
        rb2d.velocity = new Vector2(rb2d.velocity.x * Random.Range(Accuracy / 100, 1), rb2d.velocity.y * Random.Range(Accuracy / 100, 1));
        if (isRandom_Rotation)
        {
            rb2d.angularVelocity = Random.Range(0f, 360f);
        }
        // Later spawns carry more damage; an enemy created when Time.time is 60 gets +300.
        demage += Time.time * 5;
        if (target != null)
        {
            float angle = Mathf.Atan2(target.transform.position.y - transform.position.y, target.transform.position.x - transform.position.x) * Mathf.Rad2Deg - 90;
            transform.localRotation = Quaternion.Euler(0,0,angle);
        }

        if (gameObject.CompareTag("Enemies"))
        {
            Destroy(gameObject, 10);
        }
        else if(gameObject.CompareTag("Boss"))
        {
            Destroy(gameObject, boss_rspawn_time);
        }


    }
	
    

	// Update is called once per frame
	void Update () {
		// The once flag stops the points from being added again during the 0.1-second delay before
		// destruction.
		if ( demage < 0.01f && once) {
            once = false;
            Control.controls.score += point;
            Destroy (gameObject, 0.1f);

		}

    }

}
