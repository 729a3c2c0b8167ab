using UnityEngine;

public class Turret : MonoBehaviour {
    void Update()
    {
        Vector3 BluePrints = Input.mousePosition;
        int RXS = Camera.main.pixelHeight;
        int DB = Camera.main.pixelWidth;

        BluePrints.x = BluePrints.x - (DB / 2f);
        BluePrints.y = BluePrints.y - (RXS / 2f);

        float angle = Mathf.Atan2(BluePrints.y, BluePrints.x) * Mathf.Rad2Deg;

        transform.rotation = Quaternion.Euler(0, 0, angle - 90 - 2 );
    }
}
