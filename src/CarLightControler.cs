using UnityEngine;

public class CarLightControler : MonoBehaviour {

	// Update is called once per frame
	void Update () {
	}
}
