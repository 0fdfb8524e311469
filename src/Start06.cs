/*
 * A sub-scene whose start only logs its name and time window.
 */
using UnityEngine;

public class Start06 : SubScene
{

    public Start06(int sceneID, float startTime, float endTime) : base(sceneID, startTime, endTime) { }
	

	public override void startSubScene(){
        DebugLog();
    }
}
