/*
 * Buys upgrades for shared values on Control.controls. Each purchase checks the score against that
 * upgrade's own cost, applies the upgrade, deducts the cost and doubles it. Reload time and
 * accuracy have limits that disable their button once reached.
 */
using UnityEngine;
using UnityEngine.UI;

public class Upgrades_Scripts : MonoBehaviour {


    int reloadsup_cost = 250;
	
    public void ReloadsUP(Button reload_button)
    {
        if (Control.controls.score >= reloadsup_cost && Control.controls.reload_time > 0.1f)
        {
            // Rounding to one decimal stops repeated 0.1 steps from drifting, so 0.5 becomes
            // exactly 0.4.
            Control.controls.reload_time = Mathf.Round((Control.controls.reload_time - 0.1f) * 10f) / 10f;
            Control.controls.score -= reloadsup_cost;
            reloadsup_cost *= 2;
        }
        // This runs even when nothing was bought, so the button is disabled once the floor of 0.1
        // is reached.
        if(Control.controls.reload_time <= 0.1f)
        {
            reload_button.interactable = false;
        }
    }

    public void DemageUP()
    {
        if (Control.controls.score >= bullet_dmg_cost)
        {
            Control.controls.bullet_damage += 1000;
            Control.controls.score -= bullet_dmg_cost;
            bullet_dmg_cost *= 2;
            Control.controls.bullet_cost += 5;
        }
    }
    public void AccuracyUP(Button accuracy_button)
    {
        if (Control.controls.score >= accuracy_cost && Control.controls.Accuracy < 100)
        {
            Control.controls.Accuracy += 10f;
            Control.controls.score -= accuracy_cost;
            accuracy_cost *= 2;
        }
        if (Control.controls.Accuracy >= 100f)
        {
            accuracy_button.interactable = false;
        }
    }

    /// <summary>
    /// Costs are instance fields, so each instance keeps its own doubling prices.
    /// </summary>
    int bullet_dmg_cost = 1000;
    public void BulletSPDUP()
    {
        if (Control.controls.score >= bullet_spd_cost)
        {
            Control.controls.bullet_speed += 2f;
            Control.controls.score -= bullet_spd_cost;
            bullet_spd_cost *= 2;
        }
    }

    int accuracy_cost = 1000;
    int bullet_spd_cost = 500;

}
