/*
 * Turns the order in which the ninja's trigger colliders are exited into a signed spin speed, and
 * uses that speed to drive a spinning overlay and the hit reaction. Each exit pushes the
 * collider's name into a two-slot window, and a matching adjacent pair around either four-collider
 * ring adds or subtracts a fixed step. When a bullet enters, the most recently fired bullet's
 * ninja character is found by path. Its kill flag, animator bool and box collider shape are then
 * chosen from the current speed band. Start must run first, because it fetches the gameController
 * components and zeroes the speed.
 */
using UnityEngine;
using System.Collections.Generic;

public class stickCollisionNinja : MonoBehaviour
{
    /// <summary>
    /// Fetched from the gameController object in Start.
    /// </summary>
    private bulletManager bManager;
    private bulletCharacters bCharacters;
    public BoxCollider twistChar;
    private string seqOrder;
    public float spinSpeed;
    /// <summary>
    /// Step added or subtracted for each recognised collider transition.
    /// </summary>
    private float spinSpeedDefault = 0.5f;
    public Transform spinOverlay;
    /// <summary>
    /// Window holding the names of the last two colliders exited.
    /// </summary>
    private List<string> sequence = new List<string>();
    public soundManager sManager;
    public AudioClip spinUp1;
    private SkinnedMeshRenderer skinMeshRen;
    private Animator ninjaAnimation;
    private string colliderLast;

    void Awake()
    {
        // Two placeholder entries make indexes 0 and 1 valid on the very first exit.
        sequence.Add("c0");
        sequence.Add("c0");
    }

    // Use this for initialization
    void Start()
    {
        bCharacters = GameObject.Find("gameController").GetComponent<bulletCharacters>();
        bManager = GameObject.Find ("gameController").GetComponent<bulletManager>();
        // Overrides any inspector value, so the spin starts at rest.
        spinSpeed = 0f;

    }

    // Update is called once per frame
    void Update()
    {
        // Not scaled by frame time, so a speed of 1 turns the overlay 4 degrees per frame, against
        // the sign of the speed.
        spinOverlay.Rotate(Vector3.forward, spinSpeed * 4f * -1);
    }




    //fires when ninja is hit by bullet
    void OnTriggerEnter2D(Collider2D coll)
    {
        //******ANIMATION FUCNTIONS***********COLLIDER FUNCTIONS

        //*******************ANIMATION
        //******REQUIRES COLLIDER FROM SAME NINJA THAT IS HIT AS THIS SCRIPT!!!!!!
        //grabs the collider of character
        int currentBullet = bManager.bulletsFired - 1;
        // The most recent bullet is index bulletsFired - 1, so with 3 fired the path starts
        // "bullet2". If nothing is found, twistChar keeps its earlier value.
        if (GameObject.Find("bullet"+ currentBullet+"/bulletNinja/ninjaCharacter") != null)
        {
            twistChar = GameObject.Find("bullet" + currentBullet + "/bulletNinja/ninjaCharacter").GetComponent<BoxCollider>();

        }
        // All reaction logic runs only when this animator child exists.
        if (GameObject.Find("bullet" + currentBullet + "/bulletNinja/ninjaCharacter/bulletOnly_shinobean") != null)
        {
            ninjaAnimation = GameObject.Find("bullet" + currentBullet + "/bulletNinja/ninjaCharacter/bulletOnly_shinobean").GetComponent<Animator>();
              

            //***************EXTRAS
            print("spin speed is poo " + spinSpeed);

            // Kill is the default, and only the fastest bands below clear it.
            bCharacters.ninjaKillBullet = true;
            // size is a struct copy, so edits take effect only when assigned back to
            // twistChar.size.
            Vector3 colTemp = twistChar.size;
            // Exactly -2 or 2 matches no band and leaves the box size and kill flag as set above;
            // exactly -5 or 5 falls in the slower band.
            if (spinSpeed < -2f && spinSpeed >= -5f)
            {

                // Slower negative band: narrow horizontal box 0.28 by 0.08, with z left unchanged.
                bCharacters.ninjaKillBullet = true;
                ninjaAnimation.SetBool("horizontal01", true);
                colTemp.x = 0.28f;
                colTemp.y = 0.08f;
                twistChar.size = colTemp;

            }
            else if (spinSpeed < -5f)
            {

                // Faster negative band: wider 0.48 box, the bullet is not killed, and a sound
                // plays.
                bCharacters.ninjaKillBullet = false;
                ninjaAnimation.SetBool("horizontal02", true);
                colTemp.x = 0.48f;
                colTemp.y = 0.08f;
                twistChar.size = colTemp;
                sManager.Wutah();


            }
            // A separate if from the negative chain, but a speed can't sit in both, so at most one
            // band applies.
            if (spinSpeed > 2f && spinSpeed <= 5f)
            {

                bCharacters.ninjaKillBullet = true;
                ninjaAnimation.SetBool("vertical01", true);
                colTemp.x = 0.08f;
                colTemp.y = 0.28f;
                twistChar.size = colTemp;
            }
            else if (spinSpeed > 5f)
            {

                bCharacters.ninjaKillBullet = false;
                ninjaAnimation.SetBool("vertical02", true);
                colTemp.x = 0.08f;
                colTemp.y = 0.48f;
                twistChar.size = colTemp;
                sManager.Wutah();

            }

        }
    }


    //*******************COLLIDER


    void OnTriggerExit2D(Collider2D coll)
    {
        // Add then RemoveAt(0) keeps exactly two names. For example, [c0,c0] becomes
        // [c0,collider01] after one exit, then [collider01,collider02] after the next, which adds
        // 0.5.
        sequence.Add(coll.name);
        sequence.RemoveAt(0);
        //stuff for spin up

        if (sequence[0] == "collider01" && sequence[1] == "collider02")
        {
            spinSpeed = spinSpeed + spinSpeedDefault;
            GetComponent<AudioSource>().PlayOneShot(spinUp1);

        }

        if (sequence[0] == "collider02" && sequence[1] == "collider03")
        {
            spinSpeed = spinSpeed + spinSpeedDefault;
            GetComponent<AudioSource>().PlayOneShot(spinUp1);
        }
        if (sequence[0] == "collider03" && sequence[1] == "collider04")
        {
            spinSpeed = spinSpeed + spinSpeedDefault;
            GetComponent<AudioSource>().PlayOneShot(spinUp1);
        }
        if (sequence[0] == "collider04" && sequence[1] == "collider01")
        {
            spinSpeed = spinSpeed + spinSpeedDefault;
            GetComponent<AudioSource>().PlayOneShot(spinUp1);
        };
        //BACKWARDS-----------------------------------------------------------------
        if (sequence[0] == "collider01" && sequence[1] == "collider04")
        {
            spinSpeed = spinSpeed - spinSpeedDefault;
            GetComponent<AudioSource>().PlayOneShot(spinUp1);
        };
        if (sequence[0] == "collider04" && sequence[1] == "collider03")
        {
            spinSpeed = spinSpeed - spinSpeedDefault;
            GetComponent<AudioSource>().PlayOneShot(spinUp1);
        };
        if (sequence[0] == "collider03" && sequence[1] == "collider02")
        {
            spinSpeed = spinSpeed - spinSpeedDefault;
            GetComponent<AudioSource>().PlayOneShot(spinUp1);
        }
        if (sequence[0] == "collider02" && sequence[1] == "collider01")
        {
            spinSpeed = spinSpeed - spinSpeedDefault;
            GetComponent<AudioSource>().PlayOneShot(spinUp1);
        }
        //----------Cardinal Coll 5-8-------------------------------------------
        if (sequence[0] == "collider05" && sequence[1] == "collider06")
        {
            spinSpeed = spinSpeed + spinSpeedDefault;
            GetComponent<AudioSource>().PlayOneShot(spinUp1);

        }

        if (sequence[0] == "collider06" && sequence[1] == "collider07")
        {
            spinSpeed = spinSpeed + spinSpeedDefault;
            GetComponent<AudioSource>().PlayOneShot(spinUp1);
        }
        if (sequence[0] == "collider07" && sequence[1] == "collider08")
        {
            spinSpeed = spinSpeed + spinSpeedDefault;
            GetComponent<AudioSource>().PlayOneShot(spinUp1);
        }
        if (sequence[0] == "collider08" && sequence[1] == "collider05")
        {
            spinSpeed = spinSpeed + spinSpeedDefault;
            GetComponent<AudioSource>().PlayOneShot(spinUp1);
        };
        //BACKWARDS-----------------------------------------------------------------
        if (sequence[0] == "collider05" && sequence[1] == "collider08")
        {
            spinSpeed = spinSpeed - spinSpeedDefault;
            GetComponent<AudioSource>().PlayOneShot(spinUp1);
        };
        if (sequence[0] == "collider08" && sequence[1] == "collider07")
        {
            spinSpeed = spinSpeed - spinSpeedDefault;
            GetComponent<AudioSource>().PlayOneShot(spinUp1);
        };
        if (sequence[0] == "collider07" && sequence[1] == "collider06")
        {
            spinSpeed = spinSpeed - spinSpeedDefault;
            GetComponent<AudioSource>().PlayOneShot(spinUp1);

        }
        if (sequence[0] == "collider06" && sequence[1] == "collider05")
        {
            spinSpeed = spinSpeed - spinSpeedDefault;
            GetComponent<AudioSource>().PlayOneShot(spinUp1);
        }
    }
    /// <summary>
    /// Cheers play only for speeds in [7,8). Forces come straight from the speed: at 6, side force
    /// is 3, upward force is 1.5 and spin force is -600.
    /// </summary>
    void changeBulletValuesUp()
    {
        if (spinSpeed >= 7f && spinSpeed < 8f)
        {
            sManager.Cheers();
        }
        Debug.Log("Spin speed is " + spinSpeed);

        bCharacters.sideForceTwister = spinSpeed / 2;
        bCharacters.upwardForceTwister = Mathf.Abs(spinSpeed) / 4;
        bCharacters.spinForceTwister = (spinSpeed * 100) * -1;
    }

    /// <summary>
    /// Mirror of the upward version, cheering for speeds in (-9,-7] and using the same force
    /// formulas.
    /// </summary>
    void changeBulletValuesDown()
    {
        if (spinSpeed <= -7f && spinSpeed > -9f)
        {
            sManager.Cheers();
        }

        Debug.Log("Spin speed here is " + spinSpeed);
        bCharacters.sideForceTwister = spinSpeed / 2;
        // The size of the speed keeps upward force positive either way, e.g. -4 or 4 gives 1.
        bCharacters.upwardForceTwister = Mathf.Abs(spinSpeed) / 4;
        bCharacters.spinForceTwister = (spinSpeed * 100) * -1;
    }
}
