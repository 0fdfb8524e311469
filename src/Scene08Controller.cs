using UnityEngine;

public class Scene08Controller : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Quits as soon as this scene starts; the editor ignores this call.
        Application.Quit();
	}
}
