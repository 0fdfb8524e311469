/*
 * Runs Scene01's timeline. The sub-scenes are started one after another as the time since Start
 * passes each one's endTime. After the last, the "Music" object's LevelLoadFade is asked to load
 * Scene02.
 */
using UnityEngine;

public class Scene01Controller : MonoBehaviour {
    SubScene[] subScenes;
    SubScene currentSubScene;
    float startTime;
    bool nextSceneLoading;

    public float fadeoutTime = 0.2f;

	// Use this for initialization
	void Start () {
        startTime = Time.time;
        nextSceneLoading = false;
        // Time.time stops when timeScale is 0, so without this reset the schedule would never
        // advance.
        if (Time.timeScale == 0)
        {
            Time.timeScale = 1;
        }
        
        // The IDs must be 1 to n in array order, because Update uses an ID as the index of the
        // next entry. Blow ends at 59.5 - 0.2 = 59.3 s.
        subScenes = new SubScene[]{
                new Start(1, 0f, 32f),
                new RemoveTitle(2, 32f, 37f),
                new StartCar(3, 37f, 53.5f),
                new Move(4, 53.5f, 57.3f),
                new Blow(5, 57.3f, 59.5f - fadeoutTime)
        };
	}
    void Awake()
    {
        // Awake runs before Start and keeps the music object alive across level loads.
        DontDestroyOnLoad(GameObject.Find("Music"));
    }
	
	// Update is called once per frame
	void Update () {
        float timeDelta = Time.time - startTime;

        // The first sub-scene is started lazily, on the first Update.
        if (currentSubScene == null)
        {
            currentSubScene = subScenes[0];
            currentSubScene.startSubScene();
        }

        // Only one slot can advance per frame, and nextSceneLoading blocks any further action once
        // the load has begun.
        if (timeDelta > currentSubScene.endTime && !nextSceneLoading)
        {
            Debug.Log(string.Format("Current time is: {0}, we were in scene {1} and will start the next scene!", timeDelta, currentSubScene.sceneID));
            if (currentSubScene.sceneID == subScenes[subScenes.Length - 1].sceneID && !nextSceneLoading)
            {
                nextSceneLoading = true;
                GameObject.Find("Music").GetComponent<LevelLoadFade>().FadeAndLoadLevel("Scene02", fadeoutTime);
            }
            else
            {
                // The ID is one-based, so it indexes the next entry: ID 2 selects subScenes[2],
                // the sub-scene with ID 3.
                currentSubScene = subScenes[currentSubScene.sceneID];
                currentSubScene.startSubScene();
            }
        }
	}
}
