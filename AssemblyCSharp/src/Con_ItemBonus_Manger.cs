/*
 * Deactivates this bonus item when a 2D trigger overlap begins with an object named exactly CNV,
 * CanhSen or CanhSenSpecial; any other object is ignored.
 */
using UnityEngine;

public class Con_ItemBonus_Manger : MonoBehaviour {

    void OnTriggerEnter2D(Collider2D other) {
        if (other.gameObject.name.Equals("CNV"))
        {
            gameObject.SetActive(false);
        }
        else if (other.gameObject.name.Equals("CanhSen"))
        {
            gameObject.SetActive(false);
        }
        else if (other.gameObject.name.Equals("CanhSenSpecial"))
        {
            gameObject.SetActive(false);
        }
    }
}
