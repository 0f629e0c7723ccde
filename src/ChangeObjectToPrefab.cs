/*
 * Runs in the editor as well as in play: setting doIt replaces every listed transform with a
 * prefab instance at the same position and rotation, parented here and named after the prefab,
 * then clears doIt so the swap happens once.
 */
using UnityEngine;
using System.Linq;

[ExecuteInEditMode]
public class ChangeObjectToPrefab : MonoBehaviour {
	public Transform[] objects;
	public Object prefab;
	public bool doIt = false;

	void Start () {
		// With nothing assigned, the list defaults to the transforms of the Tree components under
		// this object.
		if (objects == null || objects.Length == 0) {
			objects = GetComponentsInChildren<Tree> ().Select (ob => ob.GetComponent<Transform> ()).ToArray ();
		}
	}

	void Update () {
		if (doIt) {
			for (int i = 0; i < objects.Length; i ++) {
				Transform t1 = objects [i];
				GameObject c1 = Instantiate (prefab, t1.position, t1.rotation) as GameObject;

				c1.name = prefab.name;
				c1.transform.parent = this.transform;
				DestroyImmediate (objects [i].gameObject);
		
			}
			doIt = false;

		}
	}
}
