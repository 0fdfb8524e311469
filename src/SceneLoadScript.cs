/*
 * Loads levelToLoad additively in the background and keeps this object's material black meanwhile.
 * Once loading ends, it disables the Main Camera listener and the Music source, renders Main
 * Camera into targetTexture and turns the material white.
 */
using UnityEngine;
using System.Collections;

public class SceneLoadScript : MonoBehaviour {

    public string levelToLoad = "Scene01";
    public RenderTexture targetTexture;

    bool loaded;
    bool init;

    IEnumerator Start()
    {
        loaded = false;
        init = false;
        AsyncOperation async = Application.LoadLevelAdditiveAsync(levelToLoad);
        yield return async;
        Debug.Log("Loading of \"" + levelToLoad + "\" complete!");
        loaded = true;
    }

    void Update()
    {
        if (!loaded)
        {
            renderer.material.color = Color.black;
        }
        // The init flag limits this hand-over to the first frame after loading.
        if (loaded && !init)
        {
            GameObject.Find("Main Camera").GetComponent<AudioListener>().enabled = false;
            GameObject.Find("Music").GetComponent<AudioSource>().enabled = false;
            GameObject.Find("Main Camera").GetComponent<Camera>().targetTexture = targetTexture;
            init = true;
            Debug.Log("Init done!");
            renderer.material.color = Color.white;
        }
    }
}
