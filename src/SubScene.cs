/*
 * The base type for timed steps, holding an ID and a start and end second. Controllers call
 * startSubScene once per step, and DebugLog prints the subclass name and window.
 */
using UnityEngine;

public class SubScene
{
    public int sceneID;
    public float startTime;
    public float endTime;
    public MonoBehaviour Scene;

    public SubScene(int sceneID, float startTime, float endTime)
    {
        this.sceneID = sceneID;
        this.startTime = startTime;
        this.endTime = endTime;
    }

    /// <summary>
    /// This does nothing by default, so subclasses override it to act.
    /// </summary>
    public virtual void startSubScene()
    {
    }

    public void DebugLog()
    {
        Debug.Log(string.Format("Started SubScene: {0} (From: {1}, To: {2})", GetType().Name, startTime, endTime));
    }
}
