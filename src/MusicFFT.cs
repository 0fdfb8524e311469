/*
 * Each frame, samples a 2048-bin spectrum from the "Music" audio and takes the peak in the melody
 * bins. If the peak exceeds melodyThreshold, _Glow rises by 0.05; otherwise it eases back toward
 * 0. DEBUG draws the spectrum on a log-scaled x axis.
 */
using UnityEngine;

public class MusicFFT : MonoBehaviour {
	private Wobbel wobbel;
    public bool DEBUG = true;
    public Vector2 bassWindow = new Vector2(1, 10);
    public Vector2 melodyWindow = new Vector2(45, 128);
    public float bassThreshold = 0.01f;
    public float melodyThreshold = 0.08f;
    private AudioSource audioSource;
	// Use this for initialization
	void Start () {
        audioSource = GameObject.Find("Music").audio; // audio ist die mp3
	}

    private float melodyNotePlayed(float[] spectrum)
    {
        float max = 0;
        // Bins melodyWindow[0] up to but not including melodyWindow[1] are checked, so the
        // defaults scan bins 45–127. If no bin is positive, the result is 0.
        for (int i = (int)melodyWindow[0]; i < (int)melodyWindow[1]; i++)
        {
            if (spectrum[i] > max) max = spectrum[i];
        }
        return max;
    }
	
	// Update is called once per frame
	void Update () {
        // GetSpectrumData needs a power-of-two length between 64 and 8192; 2048 fits.
        float[] spectrum = new float[2048];
        audioSource.GetSpectrumData(spectrum, 0, FFTWindow.Rectangular);
        if (DEBUG)
        {
            for (int i = 1; i < spectrum.Length; i++)
            {
                // x is ln(bin) and y is amplitude ×10, with each segment joining the previous bin
                // to this one.
                Debug.DrawLine(new Vector3(Mathf.Log(i - 1), spectrum[i - 1] * 10, 2), new Vector3(Mathf.Log(i), spectrum[i] * 10, 2), Color.blue);
                // These are cyan ticks every 10 bins along the axis.
                if (i % 10 == 0)
                {
                    Debug.DrawLine(new Vector3(Mathf.Log(i), 0, 1), new Vector3(Mathf.Log(i), 0, 2), Color.cyan);

                }
                if (i > (int)bassWindow[0] && i <= (int)bassWindow[1])
                {
                    Debug.DrawLine(new Vector3(Mathf.Log(i - 1), spectrum[i - 1] * 10, 1), new Vector3(Mathf.Log(i), spectrum[i] * 10, 1), Color.red);
                }
                if (i > (int)melodyWindow[0] && i <= (int)melodyWindow[1])
                {
                    Debug.DrawLine(new Vector3(Mathf.Log(i - 1), spectrum[i - 1] * 10, 1), new Vector3(Mathf.Log(i), spectrum[i] * 10, 1), Color.yellow);
                    // This horizontal line marks the melody threshold across the window.
                    Debug.DrawLine(new Vector3(Mathf.Log(melodyWindow[0]), melodyThreshold*10, 1), new Vector3(Mathf.Log(melodyWindow[1]), melodyThreshold * 10, 1));
                }

            }
        }


        if (melodyNotePlayed(spectrum) > melodyThreshold)
        {
            if (DEBUG)
            {
                Debug.DrawRay(new Vector3(melodyWindow[0], 0, 1), new Vector3(0, 3, 0));
            }
            // The glow accumulates for as long as the threshold stays exceeded.
            renderer.material.SetFloat("_Glow", renderer.material.GetFloat("_Glow") + 0.05f);
        }
        else
        {
            // The Lerp factor is deltaTime, so at 60 fps the glow loses about 1/60 of its value
            // per frame.
            renderer.material.SetFloat("_Glow", Mathf.Lerp(renderer.material.GetFloat("_Glow"), 0, Time.deltaTime));
        }
	}
}
