using UnityEngine;

/// <summary>
/// Runs Scene05's timeline: Cafe runs from 0 to 9 s and Car from 9 to 15.8 s. After that, the
/// persistent "Music" object's LevelLoadFade is asked to load Scene06 with a 0.2 s fade.
/// </summary>
public class Scene05Controler : MonoBehaviour {
    SubScene[] subScenes;
    SubScene currentSubScene;
    float startTime;
    bool nextSceneLoading;

    public float fadeoutTime = 0.2f;
    float timeOffset;

	// Use this for initialization
	void Start () {
        // The scale is restored before startTime is read, so that timing starts moving at once.
        if (Time.timeScale == 0)
        {
            Time.timeScale = 1;
        }
        startTime = Time.time;
        nextSceneLoading = false;
        timeOffset = 0;
        
        subScenes = new SubScene[]{
                new Cafe(1, 0f+timeOffset, 9f + timeOffset),
                new Car(2, 9f + timeOffset, 16f + timeOffset - fadeoutTime)
        };
	}
    void Awake()
    {
        // Awake runs before Start. It keeps "Music", and with it the LevelLoadFade used below,
        // across loads.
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

        // nextSceneLoading ensures the load is requested only once.
        if (timeDelta > currentSubScene.endTime && !nextSceneLoading)
        {
            Debug.Log(string.Format("Current time is: {0}, we were in scene {1} and will start the next scene!", timeDelta, currentSubScene.sceneID));
            if (currentSubScene.sceneID == subScenes[subScenes.Length - 1].sceneID && !nextSceneLoading)
            {
                nextSceneLoading = true;
                GameObject.Find("Music").GetComponent<LevelLoadFade>().FadeAndLoadLevel("Scene06", fadeoutTime);
            }
            else
            {
                // The one-based ID indexes the next sub-scene in the array.
                currentSubScene = subScenes[currentSubScene.sceneID];
                currentSubScene.startSubScene();
            }
        }

	}
}
