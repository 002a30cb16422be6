/*
 * On Awake, sets the object's x scale to Screen.height / 1.77 / Screen.width and keeps y and z at
 * 1.
 */
using UnityEngine;

public class ButtonScale : MonoBehaviour {

	private tk2dSprite sprite;
	private tk2dCamera tk2d;
	void Awake() {
		sprite = GetComponent<tk2dSprite>();
		tk2d = Camera.main.GetComponent<tk2dCamera>();
		float tyleWidth = Screen.height/1.77f/Screen.width;
		transform.localScale = new Vector3(tyleWidth, 1f,1f);

	}
}
