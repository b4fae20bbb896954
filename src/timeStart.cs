/*
 * Sets BulSpeedCurrent to 1 and clears the instructions animator bool when called.
 */
using UnityEngine;

public class timeStart : MonoBehaviour {

	public bulletTime bTime;

	public Animator instructionAnim;

	public void startGame ()
	{
		print("button has fired");
		bTime.BulSpeedCurrent = 1f;

		instructionAnim.SetBool("instructions", false);
	}



}
