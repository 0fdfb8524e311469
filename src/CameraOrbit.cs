using UnityEngine;

public class CameraOrbit : MonoBehaviour {

    public float speed = 2f;
    public GameObject pivotObject;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
        transform.RotateAround(pivotObject.transform.position, Vector3.up, speed * Time.deltaTime);

	}
}
