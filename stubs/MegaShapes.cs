// Stand-in for the MegaShapes spline plug-in (not its code): a line keeps its knots and handles;
// nothing is meshed or drawn.
using System.Collections.Generic;
using UnityEngine;

public class MegaShapeLine : MonoBehaviour
{
    public bool animate;
    public bool makeMesh;
    Dictionary<long, Vector3[]> knots = new Dictionary<long, Vector3[]>();

    public void SetKnot(int curve, int knot, Vector3 p, Vector3 invec, Vector3 outvec)
    {
        knots[((long)curve << 32) | (uint)knot] = new[] { p, invec, outvec };
    }

    public Vector3 GetKnotPos(int curve, int knot)
    {
        return knots.TryGetValue(((long)curve << 32) | (uint)knot, out Vector3[] k) ? k[0] : Vector3.zero;
    }
}

public class MegaPathFollow : MonoBehaviour
{
}
