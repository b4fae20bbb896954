/*
 * Eases the attached camera's field of view each frame toward zoom while isZoomed is set and
 * toward normal otherwise, by a factor of Time.deltaTime times smooth.
 */
using UnityEngine;

public class bulletZoom : MonoBehaviour
{
    public float smooth;

    public bool isZoomed;

    public int zoom = 5;
    public int normal = 60;

    private void Update()
    {
        if (isZoomed)
        {
            GetComponent<Camera>().fieldOfView = Mathf.Lerp(GetComponent<Camera>().fieldOfView, zoom, Time.deltaTime * smooth);
        }
        else
        {
            GetComponent<Camera>().fieldOfView = Mathf.Lerp(GetComponent<Camera>().fieldOfView, normal, Time.deltaTime * smooth);
        }
    }
}
