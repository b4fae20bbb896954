/*
 * Declares old and new point, in and out vectors as private state.
 */
using UnityEngine;

public class pathChangeListener : MonoBehaviour {

	private Vector3 oldPathPoint;
	private Vector3 oldPathIn;
	private Vector3 oldPathOut;

	private Vector3 newPathPoint;
	private Vector3 newPathIn;
	private Vector3 newPathOut;
	
}
