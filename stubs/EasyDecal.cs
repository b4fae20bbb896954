// Stand-in for the EasyDecal decal renderer (not its code): projecting places a copy of the decal
// at the point, facing out of the surface, on the object hit. Nothing is drawn.
using UnityEngine;

namespace ch.sycoforge.Decal
{
    public class EasyDecal : MonoBehaviour
    {
        public static EasyDecal ProjectAt(GameObject decalPrefab, GameObject parent, Vector3 position, Vector3 normal)
        {
            GameObject decal = Instantiate(decalPrefab, position, Quaternion.LookRotation(-normal));
            decal.transform.parent = parent.transform;
            return decal.GetComponent<EasyDecal>();
        }
    }
}
