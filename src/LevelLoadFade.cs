/*
 * Fades the screen to black, loads a level asynchronously, then fades back in. FadeAndLoadLevel
 * makes a new object with a one-pixel black GUI texture and its own copy of this component. That
 * copy's DoFade coroutine outlives the level change and finally destroys its object and the
 * texture.
 */
using UnityEngine;
using System.Collections;

public class LevelLoadFade : MonoBehaviour {
    
    public void FadeAndLoadLevel (string level, float fadeLength) {


        //setup stuffs that doesn't exist
        Texture2D black = new Texture2D(1, 1);
        black.SetPixel(0, 0, Color.black);
        black.Apply();
        
        GameObject fadeObject = new GameObject("Fade");
        fadeObject.AddComponent("LevelLoadFade");
        fadeObject.AddComponent("GUITexture");
        // The texture sits at the viewport centre, and the large z draws it above other GUI
        // textures.
        fadeObject.transform.position = new Vector3(0.5f, 0.5f, 1000);
        fadeObject.guiTexture.texture = black;
        
        DontDestroyOnLoad(black);
        
        LevelLoadFade fade = (LevelLoadFade)fadeObject.GetComponent("LevelLoadFade");
        fade.StartCoroutine(fade.DoFade(level, fadeLength));
    }
    
    IEnumerator DoFade(string level, float fadeLength)
    {  
        DontDestroyOnLoad(gameObject);
        
        guiTexture.color = new Color(0, 0, 0, 0);
        float time = 0f;
        while (time < fadeLength) {	
            time += Time.deltaTime; 
            Color curCol = guiTexture.color;
            curCol.a = Mathf.InverseLerp(0, fadeLength, time);
            guiTexture.color = curCol; 
            yield return 0;	
        }  
        guiTexture.color = Color.black;
        yield return 0;
        float startTime = Time.time;
        AsyncOperation async = Application.LoadLevelAsync(level);
        yield return async;
        float loadingDuration = Time.time - startTime;
        Debug.Log("Loading time: " + loadingDuration);
        time = 0;
        // Loading time is taken from the fade-in: with fadeLength 2 and a 0.5 s load, alpha drops
        // from 1 to 0.25 over 1.5 s, then is cleared.
        while (time < fadeLength - loadingDuration) {	
            time += Time.deltaTime; 
            Color curCol = guiTexture.color;
            curCol.a = Mathf.InverseLerp(fadeLength, 0, time);
            guiTexture.color = curCol; 
            yield return 0;	
        }       
        guiTexture.color = new Color(0, 0, 0, 0);
        yield return 0;
        Destroy(gameObject);
        Destroy(guiTexture.texture);
    }
}
