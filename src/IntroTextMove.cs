using UnityEngine;

public class IntroTextMove : MonoBehaviour {
    public float MovementSpeedGroupname = 20f;
    public float MovementSpeedTitle = 10f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        transform.Translate(Vector3.left * Time.deltaTime * MovementSpeedGroupname);
        GameObject.Find("Nightscape").transform.Translate(Vector3.right * Time.deltaTime * MovementSpeedTitle);
	}
}
