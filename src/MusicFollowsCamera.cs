using UnityEngine;

public class MusicFollowsCamera : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // just hooking up Camera and stuff.
        gameObject.transform.position = Camera.main.transform.position;
	}
}
