/*
 * Shows one of the State sprites according to the fraction of population left.
 */
using UnityEngine;

public class Earth_States : MonoBehaviour {

    private SpriteRenderer sprd;
    public Sprite[] State;
	// Use this for initialization
	void Start () {
        sprd = gameObject.GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
        float amount = (float)Control.controls.population / Control.controls.init_population;
        float broken_down = 1.0f / State.Length;

        for (int i = State.Length; i > 0; i--)
        {
            // Picks the highest i whose i/Length is at or below the fraction. With 4 sprites and
            // 0.6 left, i=2 is the first to pass, so State[1] is shown. Below 1/Length no sprite
            // passes and the current sprite stays.
            if (broken_down * i <= amount)
            {
                sprd.sprite = State[i-1];
                break;
            }
        }
	}
}
