using UnityEngine;

public class MusicTime : MonoBehaviour {

    private AudioSource audioSource;

	// Use this for initialization
	void Start () {
        audioSource = gameObject.GetComponent<AudioSource>();
        audioSource.time = 142f;
        audioSource.Play();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
