/*
 * Each frame after movement, casts a ray along this object's forward axis. When the ray hits a
 * collider tagged static closer than 0.4 units, it asks the gameController's bulletManager for a
 * bullet hole.
 */
using UnityEngine;

public class bulletRaycast : MonoBehaviour
{
    private bulletManager bManager;
    private int ran;
    private bool turnOnRaycast = true;

    // Use this for initialization
    private void Start()
    {
        bManager = GameObject.Find("gameController").GetComponent<bulletManager>();

        if (bManager != null)
        {
            turnOnRaycast = bManager.turnOnRaycastBullets;
        }
    }

    private void LateUpdate()
    {
        if (turnOnRaycast)
        {
            RaycastHit hit;

            Vector3 fwd = transform.TransformDirection(Vector3.forward);

            if (Physics.Raycast(transform.position, fwd, out hit))
            {
                if (hit.collider.gameObject.tag == "static")
                {
                    Debug.DrawLine(transform.position, hit.point);

                    // ran goes to 1 after the first hole and is never cleared, so each object
                    // leaves at most one hole.
                    if (hit.distance < 0.4f && ran == 0)
                    {
                        ran = 1;

                        bManager.bulletHoleCreate(hit.point, hit.normal, hit.collider.gameObject.transform.rotation, hit.collider.gameObject.tag);
                    }
                }
            }
        }
    }
}
