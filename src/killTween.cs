using UnityEngine;
using UnityEngine.UI;

public class killTween : MonoBehaviour
{
    bulletManager bManager;

    public void Start()
    {

    }

    public void KillTween()
    {
        print("hello killtween method");
        bManager = GameObject.Find("gameController").GetComponent<bulletManager>();
        // bulletsFired counts shots, so the last bullet is index bulletsFired - 1; after 3 shots
        // this looks up "bullet2/bulletPath".
        string theBulletPath = "bullet" + (bManager.bulletsFired - 1) + "/bulletPath";

        // The bullet may already be destroyed, so a missing path is skipped.
        if (GameObject.Find(theBulletPath) != null)
        {
            //kill the bullet path by calling the killTween attached to the script on the bulletPath empty game object
            Debug.Log("KillTween has ran - paths found");
            targetPoint theTargetPoint = GameObject.Find(theBulletPath).GetComponent<targetPoint>();
            theTargetPoint.killTweens();
        }

    }
}
