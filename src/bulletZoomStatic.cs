/*
 * Sets the attached camera's field of view every frame straight to zoom while isZoomed is set and
 * to normal otherwise, with no easing.
 */
using UnityEngine;

public class bulletZoomStatic : MonoBehaviour
{
    public float smooth;

    public bool isZoomed;

    public int zoom = 5;
    public int normal = 60;

    private void Update()
    {
        if (isZoomed)
        {
            GetComponent<Camera>().fieldOfView = zoom;
        }
        else
        {
            GetComponent<Camera>().fieldOfView = normal;
        }
    }
}
