using UnityEngine;

/// <summary>
/// Holds no behaviour; it only serves as a component to attach.
/// </summary>
public class bulletTargets : MonoBehaviour
{
    // Use this for initialization
    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
    }
}
