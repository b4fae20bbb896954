/// <summary>
/// The axis lockAxis lets an object travel along.
/// </summary>
public enum AxisDirection {
	Horizontal,
	Vertical
}
