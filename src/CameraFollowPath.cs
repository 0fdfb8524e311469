using UnityEngine;

public class CameraFollowPath : MonoBehaviour {

	// Use this for initialization
	void Start () {
        iTween.MoveTo(gameObject, iTween.Hash("path", iTweenPath.GetPath("CameraPath"), "time", 40, "easetype", iTween.EaseType.easeInOutSine)); 
	}
	
	// Update is called once per frame
	void Update () {
        

	}
}
