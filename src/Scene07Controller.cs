using UnityEngine;

/// <summary>
/// Runs Scene07's four sub-scenes: Outside from 0–15 s, Inside from 15–17 s, InsidePartyMode from
/// 17–59 s and InsideScreen from 59–78 s. After 78 s, LevelLoadFade is asked to load Scene08 with a
/// fixed 1 s fade.
/// </summary>
public class Scene07Controller : MonoBehaviour {

    SubScene[] subScenes;
    SubScene currentSubScene;
    float startTime;
	bool nextSceneLoading;
	
	float timeOffset;
	// Use this for initialization
	void Start () {
        nextSceneLoading = false;
        if (Time.timeScale == 0)
        {
            Time.timeScale = 1;
        }


        startTime = Time.time;
        
        
        timeOffset = 0;
        subScenes = new SubScene[]{
            new Outside(1, 0f+timeOffset, 15f + timeOffset),
            new Inside(2, 15f + timeOffset, 17f + timeOffset),
			new InsidePartyMode(3, 17f + timeOffset, 59f + timeOffset),
			new InsideScreen(4, 59f + timeOffset, 78f + timeOffset)
        };
		// The "screen" object starts hidden.
		GameObject.Find("screen").renderer.enabled=false;
	}
    void Awake()
    {
        // Awake keeps the music object alive through level changes.
        DontDestroyOnLoad(GameObject.Find("Music"));
    }
	
	// Update is called once per frame
	void Update () {
        float timeDelta = Time.time - startTime;

        if (currentSubScene == null)
        {
            currentSubScene = subScenes[0];
            currentSubScene.startSubScene();
        }

        // Each slot boundary is crossed once, and nothing further happens after loading starts.
        if (timeDelta > currentSubScene.endTime && !nextSceneLoading)
        {
            Debug.Log(string.Format("Current time is: {0}, we were in scene {1} and will start the next scene!", timeDelta, currentSubScene.sceneID));
		    if (currentSubScene.sceneID == subScenes[subScenes.Length - 1].sceneID && !nextSceneLoading)
            {
                nextSceneLoading = true;
                GameObject.Find("Music").GetComponent<LevelLoadFade>().FadeAndLoadLevel("Scene08", 1.0f);
            }
            else
            {
                // The one-based ID selects the next sub-scene.
                currentSubScene = subScenes[currentSubScene.sceneID];
                currentSubScene.startSubScene();
            }
        }
	
	}
}
