using UnityEngine;

public class MusicTime : MonoBehaviour {

    private AudioSource test;

	// Use this for initialization
	void Start () {
        test = gameObject.GetComponent<AudioSource>();
        test.time = 142f;
        test.Play();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
