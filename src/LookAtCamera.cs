/*
 * Turns this object every frame to face the object named arrow(Clone), which must exist whenever
 * Update runs.
 */
using UnityEngine;

public class LookAtCamera : MonoBehaviour {

	public GameObject Target;
	void Update () 
	{
		Target = GameObject.Find("arrow(Clone)");
		transform.LookAt(Target.transform);
	}
}
