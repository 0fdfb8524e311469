// Replacement for iTween's path component (see README): a named path of nodes, set by the level.
using System.Collections.Generic;
using UnityEngine;

public class iTweenPath : MonoBehaviour
{
    public string pathName;
    public Vector3[] nodes;

    static Dictionary<string, iTweenPath> paths = new Dictionary<string, iTweenPath>();

    void Awake()
    {
        paths[pathName] = this;
    }

    // The nodes of the live, enabled path of that name; null, with an error, for any other name.
    public static Vector3[] GetPath(string requestedName)
    {
        iTweenPath path;
        if (paths.TryGetValue(requestedName, out path) && path && path.enabled)
        {
            return path.nodes;
        }
        System.Console.Error.WriteLine("iTweenPath: no path named " + requestedName);
        return null;
    }
}
