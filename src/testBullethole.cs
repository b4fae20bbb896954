using UnityEngine;
using ch.sycoforge.Decal;

/// <summary>
/// Projects a decal where a mouse click's ray hits a collider within 200 units.
/// </summary>
public class testBullethole : MonoBehaviour {

public EasyDecal DecalPrefab;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	if(Input.GetMouseButtonUp(0)){
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			
			if (Physics.Raycast(ray, out hit, 200f)){
    			// The decal is attached to the object whose collider was hit.
    			EasyDecal.ProjectAt(DecalPrefab.gameObject, hit.collider.gameObject, hit.point, hit.normal);

			}
		
		}
	
	}
}
