using UnityEngine;

/// <summary>
/// Runs Scene02's two sub-scenes in the same way as Scene01Controller. It switches from First to
/// Second at 10 s and asks LevelLoadFade to load Scene05 once 15.5 - 0.2 = 15.3 s have passed.
/// </summary>
public class Scene02Controller : MonoBehaviour {
    SubScene[] subScenes;
    SubScene currentSubScene;
    float startTime;
    bool nextSceneLoading;

    public float fadeoutTime = 0.2f;
    float timeOffset;

	// Use this for initialization
	void Start () {
        startTime = Time.time;
        nextSceneLoading = false;
        // The timeScale is restored so that Time.time, and with it the schedule, advances.
        if (Time.timeScale == 0)
        {
            Time.timeScale = 1;
        }
        // timeOffset shifts every slot boundary. At 0 the slots run from the scene's start.
        timeOffset = 0;

        subScenes = new SubScene[]{
                new First(1, timeOffset + 0f, 10f + timeOffset),
                new Second(2, timeOffset + 10f, 15.5f + timeOffset - fadeoutTime)
        };

		
	}

    // Update is called once per frame
    void Update () {
        float timeDelta = Time.time - startTime;

        if (currentSubScene == null)
        {
            currentSubScene = subScenes[0];
            currentSubScene.startSubScene();
        }

        // One step per frame at most, with further steps blocked once loading has begun.
        if (timeDelta > currentSubScene.endTime && !nextSceneLoading)
        {
            Debug.Log(string.Format("Current time is: {0}, we were in scene {1} and will start the next scene!", timeDelta, currentSubScene.sceneID));
            if (currentSubScene.sceneID == subScenes[subScenes.Length - 1].sceneID && !nextSceneLoading)
            {
                nextSceneLoading = true;
                GameObject.Find("Music").GetComponent<LevelLoadFade>().FadeAndLoadLevel("Scene05", fadeoutTime);
            }
            else
            {
                // The one-based ID doubles as the index of the following sub-scene.
                currentSubScene = subScenes[currentSubScene.sceneID];
                currentSubScene.startSubScene();
            }
        }
	
	}
}
