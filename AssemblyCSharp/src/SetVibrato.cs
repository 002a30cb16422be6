/*
 * Every 120 seconds starts a loop that switches the transform between two fixed poses every 0.4
 * seconds, wobbling the object. StartShake cancels any running DoShake first, so the loops don't
 * stack.
 */
using UnityEngine;
using DG.Tweening;

public class SetVibrato : MonoBehaviour {

    int rotateShake=0;

	// Use this for initialization
	void Start () {
        InvokeRepeating("StartShake",0, 120);
    }

    void StartShake() {
        StopShake();
        InvokeRepeating("DoShake", 0, 0.4f);
    }

    void StopShake() {
        CancelInvoke("DoShake");

    
    }

    void DoShake() {

				
		if(rotateShake%2==0){

								transform.eulerAngles = new Vector3(0,0,6f);
								transform.position = new Vector3(0.12f,-0.75f,0);
				}else{

								// 700 - 344 is 356 degrees, a tilt of 4 degrees the other way.
								transform.eulerAngles = new Vector3(0,0,700-344f);
								transform.position = new Vector3(-0.4f,-0.75f,0);
				}

								rotateShake++;
    }
}
