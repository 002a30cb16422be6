using UnityEngine;

public class testStatusBtn : MonoBehaviour
{

    public bool isAction;

	// Use this for initialization
    void Awake()
    {
        // Clears isAction on load, overriding any value set in the Inspector.
        isAction = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
