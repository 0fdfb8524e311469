// Replacement for the iTween tweening library (see README): only MoveTo along a path, run in the
// engine's frames as a component on the moving object.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeInOutSine }

    Vector3[] path;
    float time, startTime, length;
    EaseType ease;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i < args.Length; i += 2)
        {
            hash.Add(args[i], args[i + 1]);
        }
        return hash;
    }

    // A new MoveTo on the same object replaces the running one.
    public static void MoveTo(GameObject target, Hashtable args)
    {
        iTween tween = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
        tween.path = (Vector3[])args["path"];
        tween.time = System.Convert.ToSingle(args["time"]);
        tween.ease = (EaseType)args["easetype"];
        tween.startTime = Time.time;
        tween.length = 0;
        for (int i = 1; i < tween.path.Length; i++)
        {
            tween.length += Vector3.Distance(tween.path[i - 1], tween.path[i]);
        }
        tween.enabled = true;
    }

    // The eased fraction of the time is the fraction of the path's length covered.
    void Update()
    {
        float t = Mathf.InverseLerp(0, time, Time.time - startTime);
        if (ease == EaseType.easeInOutSine)
        {
            t = (1 - Mathf.Cos(t * System.MathF.PI)) / 2;
        }
        float along = length * t;
        transform.position = path[path.Length - 1];
        for (int i = 1; i < path.Length; i++)
        {
            float segment = Vector3.Distance(path[i - 1], path[i]);
            if (along < segment)
            {
                transform.position = Vector3.Lerp(path[i - 1], path[i], along / segment);
                break;
            }
            along -= segment;
        }
        if (Time.time - startTime >= time)
        {
            enabled = false;
        }
    }
}
