/*
 * Holding A, S and D together sets the static isCheating flag once, which stops Control from
 * calling Lose, and sets the score to 1,000,000.
 */
using UnityEngine;

public class Cheat_Check : MonoBehaviour {

    public static bool isCheating = false;

	// Update is called once per frame
	void Update () {
        if (Input.GetKey(KeyCode.A) && Input.GetKey(KeyCode.S) && Input.GetKey(KeyCode.D) && !isCheating)
        {
            isCheating = true;
            Control.controls.score = 1000000;
            Debug.Log("GOD mode enabled");
        }
    }


}
