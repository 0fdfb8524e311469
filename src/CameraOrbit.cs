using UnityEngine;

public class CameraOrbit : MonoBehaviour {

    public float speed = 2f;
    public GameObject pivotObject;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
        Vector3 vec = pivotObject.transform.position;
        transform.RotateAround(vec, Vector3.up, speed * Time.deltaTime);

	}
}
