/*
 * Sells three one-time power-ups for score. Each handler checks the cost against Control's score,
 * activates its object, deducts the cost and disables its button so it cannot be bought again.
 * With too little score, the click does nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class PowerUP_Scripts : MonoBehaviour {

    public GameObject Lazerer;
    public Button Lazer;
    public int Lazer_cost;

    public GameObject Shielder;
    public Button Shield;
    public int Shield_cost;

    public GameObject Missile_Spawners;
    public Button Missiler;
    public int Missiler_cost;

    public void OnLazer()
    {
        // A score equal to the cost is enough; 500 buys a 500 power-up and leaves 0.
        if(Control.controls.score >= Lazer_cost) {
            Lazerer.SetActive(true);
            Control.controls.score -= Lazer_cost;
            Lazer.interactable = false;
        }
    }

    public void OnShield()
    {
        if(Control.controls.score >= Shield_cost)
        {
            Shielder.SetActive(true);
            Control.controls.score -= Shield_cost;
            Shield.interactable = false;
        }
    }

    public void OnMissiler()
    {
        if(Control.controls.score >= Missiler_cost)
        {
            Missile_Spawners.SetActive(true);
            Control.controls.score -= Missiler_cost;
            Missiler.interactable = false;
        }
    }
}
