/*
 * Runs the revolver: fires bullet prefabs, counts shots against both the six-chamber barrel and
 * the level's total, steers the latest bullet's path from its button's joystick, and turns the
 * barrel. Bullets are named "bullet" plus bulletsFired and buttons "bulletBut" plus their index,
 * so the steering and reload code find the latest pair by name using bulletsFired - 1. Barrel
 * turns are DOTween rotations whose OnComplete callbacks chain the next step: rotateBarrel into
 * reloadCheck, reloadCheck into buildBulletButtons, and rotateBarrelBulletCount into itself. Awake
 * must run first, as it finds the level manager and computes the screen divisors the steering
 * uses.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class bulletManager : MonoBehaviour
{
    private stickCollision stickCol;

    public gunAnimController gunAnim;

    public cameraGunShake camShake;
    public bulletCharacters bCharacters;
    public Text bulletsRemaining;

    public Transform bulletParent;

    [Header("Gun Sound FX")]
    public AudioClip barrelSpinLong;

    public AudioClip barrelSpinShort;
    public AudioClip colt45shot;

    [Header("BulletHole GFX prefab settings")]
    public Transform woodBulletHole;

    [Header("Bullet Character Prefabs")]
    public Transform[] bulletsPrefabs;

    public GameObject bulletBlocker;
    public MegaPathFollow[] bulletPathFollow;
    public targetPoint[] bulletPaths;
    /// <summary>
    /// fireBullet puts this in each new bullet's name before incrementing it, and reloadCheck
    /// resets it to 0, so bullet names and button indices restart with each refilled chamber.
    /// </summary>
    public int bulletsFired;

    [Header("Bullet Gameplay Status")]
    public int bulletsInChamber;

    public bool gunLoaded;

    public bool autoReload;

    [Header("Joysticks")]
    public JoystickSmall joySmall;

    public Vector3 joyPos;

    public string currentBullet = "no bullet";
    public float barrelSpinSpeed = 0.3f;
    public float fullReloadSpeed = 0.5f;

    [Header("Curve - percentage of screen width")]
    public int curveAmountX = 8;

    public int curveAmountY = 8;

    [Header("Curve - Higher value = less curve")]
    public int splitCurveAmountX = 50;

    public int splitCurveAmountY = 50;

    public float splitBulletAngle;

    public bool splitHorizontalOnly = true;

    public bool splitPreventCrossOver = true;

    public bool splitSlowVertical = true;

    public int splitSlowVerticalSpeed = 4;

    public bool turnOnRaycastBullets = true;

    public bool sloMoOn;
    public bool okayToCount = true;

    private levelManager lManager;
    private scoreManager scrManager;
    private menuManager mManager;

    public int numberOfBullets;

    [Header("Bullet Button Prefabs - !!WARNING DRAG ONLY FROM GAME SCENE!!")]
    public Transform[] bulletsButtonPrefabs;
    public int totalBulletsFired;

    /// <summary>
    /// Type of the last fired bullet. It starts at 99, so Update steers nothing until a bullet is
    /// fired, and after that only types 4 and 6 are steered.
    /// </summary>
    private int bType = 99;
    private float tinDist = 6f;

    #region Chamber

    public Transform[] bulletPositionMarkers;
    public Vector3[] bulletPositions;

    private Vector3 barrelRotation;
    private Vector3 resetBarrelRotation;

    /// <summary>
    /// True from the start of a reload spin until buildBulletButtons runs at its end; rotateBarrel
    /// and rotateBarrelBulletCount do nothing while it is set.
    /// </summary>
    public bool barrelIsSpinning = false;
    public Transform bulletHolder;

    #endregion Chamber

    public float TARGETDistance = 6f;
    public float defaultTargetDistance = 5f;
    private float bulletXnegative;
    private float bulletXpositive;
    private targetPoint pathScript0;

    private Animator mainMenuAnim;

    private crossHairPosition chPosition;

    #region Screen curve settings

    // Everything below here is in Awake and Update
    private float sWidth;

    private float sHeight;
    private float sWidthPercentage;
    private float sHeightPercentage;
    private float sWidthPercentageSplit;
    private float sHeightPercentageSplit;

    #endregion Screen curve settings

    #region Screen Calculations and Functions

    private void Awake()
    {
        #region Screen calculation values

        // Screen size is read only once, here. Example at 1920x1080 with both curve amounts 8:
        // sWidthPercentage = 19.2*8 = 153.6 and sHeightPercentage = 10.8*8 = 86.4, so a joystick x
        // offset of 153.6 gives a path x of 1, and larger amounts give less curve.
        sWidth = Screen.width;
        sHeight = Screen.height;
        sWidthPercentage = (sWidth / 100) * curveAmountX;
        sHeightPercentage = (sHeight / 100) * curveAmountY;

        sWidthPercentageSplit = (sWidth / 100) * splitCurveAmountX;
        // With the defaults at 1920x1080, the split divisors are 19.2*50 = 960 wide and 10.8*50*6
        // = 3240 high, so vertical split steering is much weaker than horizontal.
        sHeightPercentageSplit = ((sHeight / 100) * splitCurveAmountY) * 6;

        print("sWidth percentage is " + (sWidthPercentage));

        print("sHeight percentage is " + (sHeightPercentage));

        #endregion Screen calculation values

        #region Managers

        // Relies on scene objects named gameController and menuGUI. GameObject.Find returns null
        // when none exists, and the calls that follow would then throw.
        lManager = GameObject.Find("gameController").GetComponent<levelManager>();
        mainMenuAnim = GameObject.Find("menuGUI").GetComponent<Animator>();

        scrManager = lManager.GetComponent<scoreManager>();
        mManager = lManager.GetComponent<menuManager>();

        #endregion Managers

        barrelRotation = bulletHolder.localEulerAngles;

        resetBarrelRotation = barrelRotation;

        lManager.bulletsRemaining = lManager.maxBulletsAllowed;
    }

    #endregion Screen Calculations and Functions

    #region Start

    // Use this for initialization
    private void Start()
    {
        chPosition = GameObject.Find("dev_gun").GetComponent<crossHairPosition>();
        lManager.remainingBulletsText.text = lManager.bulletsRemaining.ToString();

        if (bulletsButtonPrefabs.Length < 6)
        {
            autoReload = false;
        }

        gunLoaded = true;

        currentBullet = "empty";

        if (lManager.maxBulletsAllowed > 6)
        {
            bulletsInChamber = 6;
        }
        else
        {
            bulletsInChamber = lManager.maxBulletsAllowed;
        }
    }

    /// <summary>
    /// Builds the first set of chamber buttons. Start does not do this, so until it is called there
    /// are no buttons for the steering code to find.
    /// </summary>
    public void StartThis()
    {
        buildBulletButtons();
    }

    #endregion Start

    public void changeBulletPath(Vector3 targetPoint, Vector3 targetPointIn, Vector3 targetPointOut, int bulletPathNumber)
    {
        bulletPaths[bulletPathNumber].changePointTo(targetPoint, targetPointIn, targetPointOut);
    }

    #region Update

    public void Update()
    {
        // Passes TARGETDistance, which fireBullet sets from the crosshair, so the steered path's
        // depth matches that shot.
        if (bType == 4)
        {
            joysticksControlSplit(TARGETDistance);
        }
        if (bType == 6)
        {
            joysticksControlCurve(TARGETDistance);
        }
    }

    #endregion Update

    #region FireBullet

    // bullets fired
    public void fireBullet(int bulletType)
    {
        totalBulletsFired++;

        TARGETDistance = chPosition.tinDistance;

        if (TARGETDistance == 0f)
        {
            TARGETDistance = defaultTargetDistance;
        }

        if (lManager.bulletsRemaining > 0)
        {
            gunAnim.shootGunAnim();

            bCharacters.sideForceTwister = 0;
            bCharacters.upwardForceTwister = 0;
            bCharacters.spinForceTwister = 0;

            bType = bulletType;

            Transform selected = bulletsPrefabs[bulletType];

            Transform bulletTemp = Instantiate(selected, bulletParent.position, bulletParent.rotation);

            // Named with bulletsFired before the increment below, so after this shot bulletsFired
            // - 1 is this bullet's number, which the steering and bullet-time code look up by
            // name.
            bulletTemp.name = "bullet" + bulletsFired;

            playShootSound();

            bulletTemp.transform.parent = bulletParent.transform;

            bulletsFired++;

            bulletsInChamber = bulletsInChamber - 1;

            print("bullets remaining in chamber = " + bulletsInChamber);

            bulletsRemaining.text = bulletsInChamber.ToString();

            // Takes the button prefab at the next chamber index as the current bullet; past the
            // last prefab, currentBullet keeps its old value.
            if (bulletsFired < bulletsButtonPrefabs.Length)
            {
                currentBullet = bulletsButtonPrefabs[bulletsFired].name;
            }

            lManager.bulletsRemaining = lManager.bulletsRemaining - 1;
            lManager.remainingBulletsText.text = lManager.bulletsRemaining.ToString();
        }

        // This runs whether or not a shot was fired, so each call made at zero turns on
        // bulletBlocker and starts another three-second wait. WaitForSeconds uses scaled time, so
        // slow motion lengthens it.
        if (lManager.bulletsRemaining == 0)
        {
            lManager.remainingBulletsText.text = "EMPTY";
            bulletBlocker.SetActive(true);
            StartCoroutine(endLevelMovementCheck());
        }
    }

    private IEnumerator endLevelMovementCheck()
    {
        print("ienumerator run");

        yield return new WaitForSeconds(3);

        lManager.endGameNoBullets();
    }

    #endregion FireBullet

    private void joysticksControlEndposition()
    {
        string bulletJoyString = "bulletBut" + (bulletsFired - 1);

        string bulletStringOne = "bullet" + (bulletsFired - 1) + "/bulletPath";

        if (GameObject.Find(bulletJoyString) != null)
        {
            JoystickSmall joyScript = GameObject.Find(bulletJoyString).GetComponent<JoystickSmall>();

            if (GameObject.Find(bulletStringOne) != null)
            {
                targetPoint tPoint1 = GameObject.Find(bulletStringOne).GetComponent<targetPoint>();

                // Depths here are fixed at 4 for the middle points and 5 for start and end,
                // whatever the shot's TARGETDistance.
                Vector3 target = new Vector3(joyScript.bManager.joyPos.x / sWidthPercentage, joyScript.bManager.joyPos.y / sHeightPercentage, 4);
                Vector3 targetIn = new Vector3(joyScript.bManager.joyPos.x / sWidthPercentage, joyScript.bManager.joyPos.y / sHeightPercentage, 4);
                Vector3 targetOut = new Vector3(joyScript.bManager.joyPos.x / sWidthPercentage, joyScript.bManager.joyPos.y / sHeightPercentage, 4);

                Vector3 targetStart = new Vector3(joyScript.bManager.joyPos.x / sWidthPercentage, joyScript.bManager.joyPos.y / sHeightPercentage, 5);
                Vector3 targetEnd = new Vector3(joyScript.bManager.joyPos.x * sWidthPercentage, joyScript.bManager.joyPos.y * sHeightPercentage, 5);

                if (sloMoOn)
                {
                    tPoint1.bulletPathCurve(target, targetIn, targetOut, true, targetStart, targetEnd, bType);
                }
                if (sloMoOn == false)
                {
                    tPoint1.killTweens();
                }
            }
        }
    }

    /// <summary>
    /// Curve steering for type 6: it reads the latest button's joystick, builds five points for the
    /// bullet's single path, and bends the mesh named bulletOnly_kidney by the sideways offset.
    /// </summary>
    private void joysticksControlCurve(float tDistance)
    {
        string bulletJoyString = "bulletBut" + (bulletsFired - 1);

        string bulletStringOne = "bullet" + (bulletsFired - 1) + "/bulletPath";

        if (GameObject.Find(bulletJoyString) != null)
        {
            JoystickSmall joyScript = GameObject.Find(bulletJoyString).GetComponent<JoystickSmall>();

            if (GameObject.Find(bulletStringOne) != null)
            {
                tinDist = chPosition.tinDistance;

                targetPoint tPoint1 = GameObject.Find(bulletStringOne).GetComponent<targetPoint>();

                // Depths are spread around tDistance: with 6, target z is 3, in 2, out 4, start 5
                // and end 7. x and y are joyPos divided by the screen percentages, so at 1920
                // width a joystick x of 76.8 gives 0.5.
                Vector3 target = new Vector3(joyScript.bManager.joyPos.x / sWidthPercentage, joyScript.bManager.joyPos.y / sHeightPercentage, tDistance / 2);
                Vector3 targetIn = new Vector3(joyScript.bManager.joyPos.x / sWidthPercentage, joyScript.bManager.joyPos.y / sHeightPercentage, (tDistance / 2) - 1f);
                Vector3 targetOut = new Vector3(joyScript.bManager.joyPos.x / sWidthPercentage, joyScript.bManager.joyPos.y / sHeightPercentage, (tDistance / 2) + 1f);

                if (GameObject.Find("bulletOnly_kidney") != null)
                {
                    SkinnedMeshRenderer bulletSkin = GameObject.Find("bulletOnly_kidney").GetComponent<SkinnedMeshRenderer>();

                    // Only one blend shape carries weight at a time: target.x 0.5 gives shape 1 a
                    // weight of 75 and shape 0 a weight of 0, and -0.5 gives shape 0 a weight of
                    // 75. At exactly 0 neither branch runs, and the last weights stay.
                    if (target.x > 0)
                    {
                        bulletXnegative = 0;
                        bulletXpositive = target.x * 150;
                    }
                    if (target.x < 0)
                    {
                        bulletXpositive = 0;
                        bulletXnegative = target.x * -150;
                    }

                    bulletSkin.SetBlendShapeWeight(0, bulletXnegative);
                    bulletSkin.SetBlendShapeWeight(1, bulletXpositive);
                }

                Vector3 targetStart = new Vector3(joyScript.bManager.joyPos.x / sWidthPercentage, joyScript.bManager.joyPos.y / sHeightPercentage, tDistance - 1);
                Vector3 targetEnd = new Vector3(joyScript.bManager.joyPos.x * sWidthPercentage, joyScript.bManager.joyPos.y * sHeightPercentage, tDistance + 1f);

                if (sloMoOn)
                {
                    tPoint1.bulletPathCurve(target, targetIn, targetOut, true, targetStart, targetEnd, bType);
                }
                if (sloMoOn == false)
                {
                    tPoint1.killTweens();
                }
            }
        }
    }

    /// <summary>
    /// Split steering for type 4: one joystick drives two paths, bulletPath and bulletPath2, and
    /// the second path is given mirrored middle points so the two go to opposite sides.
    /// </summary>
    private void joysticksControlSplit(float tDistance)
    {
        string bulletJoyString = "bulletBut" + (bulletsFired - 1);

        string bulletStringOne = "bullet" + (bulletsFired - 1) + "/bulletPath";
        string bulletStringTwo = "bullet" + (bulletsFired - 1) + "/bulletPath2";

        if (GameObject.Find(bulletJoyString) != null)
        {
            JoystickSmall joyScript = GameObject.Find(bulletJoyString).GetComponent<JoystickSmall>();

            // These changes are written back into joyPos itself, so they carry into later frames
            // unless the joystick overwrites them. Example with the defaults, joyPos (-100, 40): y
            // flips to -40, x becomes 100, then y becomes -10.
            if (joyScript.bManager.joyPos.x < 0)
            {
                joyScript.bManager.joyPos.y = joyScript.bManager.joyPos.y * -1;
            }

            if (splitPreventCrossOver)
            {
                joyScript.bManager.joyPos.x = Mathf.Abs(joyScript.bManager.joyPos.x);
            }

            if (splitSlowVertical)
            {
                joyScript.bManager.joyPos.y = joyScript.bManager.joyPos.y / splitSlowVerticalSpeed;
            }

            // Both path children must exist. With either one missing, nothing is steered this
            // frame, though the joyPos changes above have already been made.
            if (GameObject.Find(bulletStringOne) != null && GameObject.Find(bulletStringTwo) != null)
            {
                targetPoint tPoint1 = GameObject.Find(bulletStringOne).GetComponent<targetPoint>();
                targetPoint tPoint2 = GameObject.Find(bulletStringTwo).GetComponent<targetPoint>();

                // Every point takes the same x and y, joyPos divided by the split percentages;
                // only z differs, at 5.1 or 4.6. At 1920 width a joystick x of 480 gives 480/960 =
                // 0.5.
                Vector3 targetStart1 = new Vector3(joyScript.bManager.joyPos.x / sWidthPercentageSplit, joyScript.bManager.joyPos.y / sHeightPercentageSplit, 5.1f);
                Vector3 targetStart2 = new Vector3(joyScript.bManager.joyPos.x / sWidthPercentageSplit, joyScript.bManager.joyPos.y / sHeightPercentageSplit, 4.6f);

                Vector3 target1 = new Vector3(joyScript.bManager.joyPos.x / sWidthPercentageSplit, joyScript.bManager.joyPos.y / sHeightPercentageSplit, 5.1f);
                Vector3 target2 = new Vector3(joyScript.bManager.joyPos.x / sWidthPercentageSplit, joyScript.bManager.joyPos.y / sHeightPercentageSplit, 4.6f);

                Vector3 targetIn1 = new Vector3(joyScript.bManager.joyPos.x / sWidthPercentageSplit, joyScript.bManager.joyPos.y / sHeightPercentageSplit, 5.1f);
                Vector3 targetIn2 = new Vector3(joyScript.bManager.joyPos.x / sWidthPercentageSplit, joyScript.bManager.joyPos.y / sHeightPercentageSplit, 4.6f);

                Vector3 targetOut1 = new Vector3(joyScript.bManager.joyPos.x / sWidthPercentageSplit, joyScript.bManager.joyPos.y / sHeightPercentageSplit, 5.1f);
                Vector3 targetOut2 = new Vector3(joyScript.bManager.joyPos.x / sWidthPercentageSplit, joyScript.bManager.joyPos.y / sHeightPercentageSplit, 4.6f);

                // Negating x and y of targetIn1, targetIn2 and targetOut1 mirrors those points
                // through x = y = 0, so the second path gets -0.5 where the first gets 0.5;
                // targetOut2 and targetEnd2 stay unmirrored.
                targetIn1.x = targetIn1.x * -1;
                targetIn2.x = targetIn2.x * -1;
                targetOut1.x = targetOut1.x * -1;

                targetIn1.y = targetIn1.y * -1;
                targetIn2.y = targetIn2.y * -1;
                targetOut1.y = targetOut1.y * -1;

                Vector3 targetEnd1 = new Vector3(joyScript.bManager.joyPos.x / sWidthPercentageSplit, joyScript.bManager.joyPos.y / sHeightPercentageSplit, 4.6f);

                Vector3 targetEnd2 = new Vector3(joyScript.bManager.joyPos.x / sWidthPercentageSplit, joyScript.bManager.joyPos.y / sHeightPercentageSplit, 4.6f);

                if (sloMoOn)
                {
                    tPoint1.bulletPathCurve(targetStart1, targetStart2, target1, true, target2, targetEnd1, bType);
                    tPoint2.bulletPathCurve(targetIn1, targetIn2, targetOut1, true, targetOut2, targetEnd2, bType);
                }
                if (sloMoOn == false)
                {
                    tPoint1.killTweens();
                }
            }
        }
    }

    /// <summary>
    /// Called by bulletRaycast with the hit object's tag. Only the tag static gets a hole, rotated
    /// so its forward axis points into the surface along the reversed normal.
    /// </summary>
    public void bulletHoleCreate(Vector3 point, Vector3 normal, Quaternion gameObjRot, string objectHitName)
    {
        if (objectHitName == "static")
        {
            Instantiate(woodBulletHole, point, Quaternion.LookRotation(normal * -1));
        }
    }

    /// <summary>
    /// Runs at startup through StartThis and at the end of each reload spin. It clears
    /// barrelIsSpinning, which re-enables single-chamber turns.
    /// </summary>
    private void buildBulletButtons()
    {
        barrelIsSpinning = false;

        // Builds one button per prefab, or one per remaining bullet when fewer than 6 remain: with
        // 4 left and 6 prefabs it creates bulletBut0 to bulletBut3. bulletPositionMarkers and
        // bulletPositions need at least that many entries.
        numberOfBullets = bulletsButtonPrefabs.Length;

        if (lManager.bulletsRemaining < 6)
        {
            numberOfBullets = lManager.bulletsRemaining;

            lManager.bulletCount.text = lManager.bulletsRemaining.ToString();
        }

        for (int i = 0; i < numberOfBullets; i++)
        {
            currentBullet = bulletsButtonPrefabs[0].name;
            bulletPositions[i] = bulletPositionMarkers[i].position;

            Transform button = Instantiate(bulletsButtonPrefabs[i], bulletPositions[i], bulletPositionMarkers[i].rotation);

            button.name = "bulletBut" + i;
            button.gameObject.SetActive(true);

            button.transform.SetParent(bulletHolder);
            button.transform.localScale = new Vector3(1, 1, 1);

            bulletsRemaining.text = (i + 1).ToString();
        }
    }

    public void reloadCheck()
    {
        if (bulletsInChamber <= 0)
        {
            if (autoReload)
            {
                gunAnim.reloadGunAnim();
                // Stops the path tweens of the last bullet fired from this chamber. This has to
                // happen before bulletsFired is reset below, because after the reset these names
                // no longer point to that bullet.
                string bulletJoyString = "bulletBut" + (bulletsFired - 1);

                string bulletStringOne = "bullet" + (bulletsFired - 1) + "/bulletPath";
                string bulletStringTwo = "bullet" + (bulletsFired - 1) + "/bulletPath2";

                if (GameObject.Find(bulletJoyString) != null)
                {
                    JoystickSmall joyScript = GameObject.Find(bulletJoyString).GetComponent<JoystickSmall>();

                    if (GameObject.Find(bulletStringOne) != null)
                    {
                        targetPoint tPoint1 = GameObject.Find(bulletStringOne).GetComponent<targetPoint>();
                        targetPoint tPoint2 = GameObject.Find(bulletStringOne).GetComponent<targetPoint>();

                        tPoint1.killTweens();
                        tPoint2.killTweens();
                    }
                }

                if (lManager.bulletsRemaining > 5)
                {
                    bulletsInChamber = 6;
                }
                else
                {
                    bulletsInChamber = lManager.bulletsRemaining;
                }

                bulletsFired = 0;

                barrelRotation.z = resetBarrelRotation.z;

                barrelIsSpinning = true;

                bulletBlocker.SetActive(true);

                // Makes one full turn from the saved angle, 0.5 s by default. FastBeyond360 lets
                // the tween run past 360 degrees instead of taking the shortest way to the same
                // angle, and buildBulletButtons runs when the turn completes.
                bulletHolder.DORotate(new Vector3(0, 0, resetBarrelRotation.z - 360), fullReloadSpeed, RotateMode.FastBeyond360).OnComplete(buildBulletButtons);

                GetComponent<AudioSource>().PlayOneShot(barrelSpinLong);
            }
            else
            {
                currentBullet = "empty";
            }
        }
    }

    /// <summary>
    /// Destroys one object for each of the names bulletBut0 to bulletBut5, covering button indices
    /// 0 to 5; GameObject.Find returns only one match per name.
    /// </summary>
    public void destroyStragglerButtons()
    {
        // destroy any left over buttons

        if (GameObject.Find("bulletBut0") != null)
        {
            Destroy(GameObject.Find("bulletBut0"));
        }

        if (GameObject.Find("bulletBut1") != null)
        {
            Destroy(GameObject.Find("bulletBut1"));
        }

        if (GameObject.Find("bulletBut2") != null)
        {
            Destroy(GameObject.Find("bulletBut2"));
        }

        if (GameObject.Find("bulletBut3") != null)
        {
            Destroy(GameObject.Find("bulletBut3"));
        }

        if (GameObject.Find("bulletBut4") != null)
        {
            Destroy(GameObject.Find("bulletBut4"));
        }

        if (GameObject.Find("bulletBut5") != null)
        {
            Destroy(GameObject.Find("bulletBut5"));
        }
    }

    // turns the barrel to the next chamber, then checks whether a reload is needed
    public void rotateBarrel()
    {
        if (barrelIsSpinning == false)
        {
            // Clears autoReload before the turn, so the reloadCheck that runs at its end reloads
            // only if autoReload is set true again before the turn completes.
            autoReload = false;

            // One chamber is 60 degrees, so six turns make a full circle; RotateMode.Fast takes
            // the shortest way to the new angle.
            barrelRotation.z = barrelRotation.z - 60;

            bulletHolder.DORotate(new Vector3(0, 0, barrelRotation.z), barrelSpinSpeed, RotateMode.Fast).OnComplete(reloadCheck);

            GetComponent<AudioSource>().PlayOneShot(barrelSpinShort);
        }
    }

    /// <summary>
    /// Counts the chamber out on screen. Each step spends a bullet from both counts, turns one
    /// chamber over 1 s with sound, and calls itself from OnComplete. It stops when the chamber is
    /// empty or when jackIsDead, lostTins or banditIsDead is set, and then fades out the gameplay
    /// controls. Example: 3 in the chamber gives three turns, and the fourth call fades out.
    /// </summary>
    public void rotateBarrelBulletCount()
    {
        // checks if the game check hasn't been completed yet

        if (lManager.jackIsDead)
        {
            print("not okay to count bullets");

            okayToCount = false;
        }
        else if (lManager.lostTins)
        {
            print("not okay to count bullets");

            okayToCount = false;
        }
        else if (lManager.banditIsDead)
        {
            print("not okay to count bullets");

            okayToCount = false;
        }
        else
        {
            print("YES okay to count bullets");

            okayToCount = true;
        }

        if (bulletsInChamber > 0 && okayToCount)
        {
            if (barrelIsSpinning == false)
            {
                bulletsInChamber = bulletsInChamber - 1;

                lManager.bulletsRemaining = lManager.bulletsRemaining - 1;

                barrelRotation.z = barrelRotation.z - 60;

                bulletHolder.DORotate(new Vector3(0, 0, barrelRotation.z), 1f, RotateMode.Fast).OnComplete(rotateBarrelBulletCount);

                GetComponent<AudioSource>().PlayOneShot(barrelSpinShort);

                GetComponent<AudioSource>().PlayOneShot(colt45shot);
            }
        }
        else
        {
            print("barrel has finished");
            mManager.fadeGameplayControlsOut();
        }
    }

    /// <summary>
    /// PlayClipAtPoint plays through a temporary audio source at the gun's position, so the shot
    /// does not use this object's AudioSource.
    /// </summary>
    private void playShootSound()
    {
        AudioSource.PlayClipAtPoint(colt45shot, transform.position);
    }
}
