using UnityEngine;

public class BubbleFollowPath05 : MonoBehaviour {

	// Use this for initialization
	void Start () {
        iTween.MoveTo(gameObject, iTween.Hash("path", iTweenPath.GetPath("DurschsKaffee"), "time", 11, "easetype", iTween.EaseType.easeInOutSine)); 
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
