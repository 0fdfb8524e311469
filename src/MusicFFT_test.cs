using UnityEngine;

/// <summary>
/// Detects melody peaks the same way as MusicFFT but draws no spectrum. On frames over the
/// threshold it randomly raises _Glow, and on all other frames it resets _Glow to 0.
/// </summary>
public class MusicFFT_test : MonoBehaviour {

	private Wobbel wobbel;
    public bool DEBUG = true;
    public Vector2 bassWindow = new Vector2(1, 10);
    public Vector2 melodyWindow = new Vector2(45, 128);
    public float bassThreshold = 0.01f;
    public float melodyThreshold = 0.08f;
    private AudioSource audioSource;

    public bool VERBOSE;
	// Use this for initialization
	void Start () {
        audioSource = GameObject.Find("Music").audio; // audio ist die mp3
	}

    private float melodyNotePlayed(float[] spectrum)
    {
        float max = 0;
        for (int i = (int)melodyWindow[0]; i < (int)melodyWindow[1]; i++)
        {
            if (spectrum[i] > max) max = spectrum[i];
        }
        return max;
    }
	
	// Update is called once per frame
	void Update () {
        float[] spectrum = new float[2048];
        audioSource.GetSpectrumData(spectrum, 0, FFTWindow.Rectangular);

        if (melodyNotePlayed(spectrum) > melodyThreshold)
        {
            if (DEBUG){
                Debug.DrawRay(new Vector3(Mathf.Log(melodyWindow[0]), 0, 1), new Vector3(0, 3, 0));
            }
            // funny things.
            if(Random.value < 0.2f){
                renderer.material.SetFloat("_Glow", renderer.material.GetFloat("_Glow") + 0.1f);
            }
        }
        else
        {
            // The reset is immediate, so the glow flickers with each note instead of fading.
            renderer.material.SetFloat("_Glow", 0);
        }
	}
}
