/*
 * Holds a target GameObject and a method name as public fields.
 */
using UnityEngine;

public class messageCall : MonoBehaviour {


	public GameObject SendMessageTo;
	public string CallMethod;
}
