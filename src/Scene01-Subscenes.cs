/*
 * These are the Scene01 sub-scenes. Each one's startSubScene is called once by Scene01Controller
 * when its time slot begins. Together they hide the cursor, remove the title, start the car, move
 * the arms and finally start bubble emission.
 */
using UnityEngine;

public class Start : SubScene
{

    public Start(int sceneID, float startTime, float endTime):base(sceneID, startTime, endTime) { }

	public override void startSubScene(){
        DebugLog();
        // The cursor stays hidden for the rest of the run.
        Screen.showCursor = false;
    }
}

public class RemoveTitle : SubScene
{
    public RemoveTitle(int sceneID, float startTime, float endTime) : base(sceneID, startTime, endTime) { }
    public override void startSubScene()
    {
        // Deactivated objects can't be found by GameObject.Find afterwards, so this can run only
        // once.
        GameObject.Find("Groupname").SetActive(false);
        GameObject.Find("Nightscape").SetActive(false);
    }
}

public class StartCar : SubScene
{
    public StartCar(int sceneID, float startTime, float endTime) : base(sceneID, startTime, endTime) { }
    public override void startSubScene()
    {
        // Setting this flag makes BrumBrumScene01 record its start time and begin its 15 s drive.
        GameObject.Find("Auto").GetComponent<BrumBrumScene01>().startCarMovement = true;
    }
}

public class Move : SubScene
{
    public Move(int sceneID, float startTime, float endTime) : base(sceneID, startTime, endTime) { }

	public override void startSubScene(){
        DebugLog();
        GameObject.Find("oberarm").GetComponent<PaulasOberarm>().StartOberarmMovement = true;
        GameObject.Find("unterarm").GetComponent<PaulasUnterarm>().StartUnterarmMovement = true;
    }
}

public class Blow : SubScene
{
    public Blow(int sceneID, float startTime, float endTime) : base(sceneID, startTime, endTime) { }

    public override void startSubScene()
    {
        DebugLog();
        // This freezes both arms where they stopped before emission begins.
        GameObject.Find("oberarm").GetComponent<PaulasOberarm>().StartOberarmMovement = false;
        GameObject.Find("unterarm").GetComponent<PaulasUnterarm>().StartUnterarmMovement = false;
        GameObject.Find("BubbleSpawner").GetComponent<ParticleSystem>().enableEmission = true;
    }
}
