using UnityEngine;

public class CON_ResultScript : MonoBehaviour {
	public bool canTouch;

	public void LoadData () {
	}
}
