/*
 * Awake anchors this object's SliderJoint2D at its starting position, keeps collisions on, and
 * sets the slide angle from the serialized axis choice.
 */
using UnityEngine;

[RequireComponent(typeof(SliderJoint2D))]
public class lockAxis : MonoBehaviour {

	[SerializeField] private AxisDirection AxisLock;

	// Use this for initialization
	void Awake () {
		SliderJoint2D AxisConstraint = GetComponent<SliderJoint2D>();
		AxisConstraint.connectedAnchor = new Vector2 (this.transform.position.x, this.transform.position.y);
		AxisConstraint.enableCollision = true;

		// Horizontal gives an angle of 90; any other value gives 0.
		if(AxisLock == AxisDirection.Horizontal)
		{
			AxisConstraint.angle = 90;
		}
		else
		{
			AxisConstraint.angle = 0;
		}
	}
}
