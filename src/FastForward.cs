/*
 * Holding the right arrow runs game time and audio pitch ten times faster.
 */
using UnityEngine;

public class FastForward : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	void Update () {
		if(Input.GetKey(KeyCode.RightArrow))
		{
			Time.timeScale = 10.0f;
			audio.pitch = 10.0f;
		}
		else
		{
			Time.timeScale = 1.0f;
			audio.pitch = 1.0f;
		}
	}

}
