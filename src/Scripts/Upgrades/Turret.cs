/*
 * Each frame, rotates the object to face the mouse, measured from the centre of the screen.
 */
using UnityEngine;

public class Turret : MonoBehaviour {
    void Update()
    {
        Vector3 difs = Input.mousePosition;
        int Heights = Camera.main.pixelHeight;
        int Widths = Camera.main.pixelWidth;

        difs.x = difs.x - (Widths / 2f);
        difs.y = difs.y - (Heights / 2f);

        float angle = Mathf.Atan2(difs.y, difs.x) * Mathf.Rad2Deg;

        // Subtracting 90 points the local up axis at the cursor; a further 2 degrees is added.
        transform.rotation = Quaternion.Euler(0, 0, angle - 90 - 2 );
    }
}
