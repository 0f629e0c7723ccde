/*
 * AddBuild appends the item type with the transform's world position and rotation as they are at
 * the call, so later moves of that object are not recorded.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Records every placed build.
/// </summary>
public class BuildSaver : MonoBehaviour {
    [System.Serializable]
    public struct Build {
        public ItemType type;
        public Vector3 position;
        public Quaternion rotation;
    }

    public List<Build> builds = new List<Build>();

    public void AddBuild(ItemType type, Transform tr) {
        Build b;
        b.type = type;
        b.position = tr.position;
        b.rotation = tr.rotation;
        builds.Add(b);
    }
}
