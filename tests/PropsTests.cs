/*
 * Exercises stage props and helper scripts inside a loaded stage: targets, ropes, joints, carts,
 * the octopus, aiming and movement helpers, the pause menu and small UI helpers. Most checks send
 * Unity messages such as OnCollisionEnter, OnJointBreak or OnTriggerEnter straight to a script
 * with SendMessage. Time then advances through Host.Frame, Frames or RunFor, and the checks read
 * transforms, animator flags, PlayerPrefs and the clips recorded in Host.clipsPlayed. Scripts
 * whose fields must be set before Awake are made through Inactive; the rest are added and filled
 * afterwards.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

/// <summary>Stage props, helpers and the in-game menu.</summary>
public class PropsTests : GameTest
{
    /// <summary>
    /// An animator on its own object; the scripts under check set its bools and speed, which
    /// assertions read back.
    /// </summary>
    static Animator Anim(string name) { return Obj(name).AddComponent<Animator>(); }

    /// <summary>
    /// A small body tagged bulletStandard at x 30. It is the other object in the Collision passed
    /// to targets, and the spot target is expected to destroy it.
    /// </summary>
    static GameObject Bullet() { return Body("bullet", new Vector3(30, 0, 0), "bulletStandard", 0.05f); }

    [Fact]
    public void ATargetSpotSwingsAwayAndBackAfterTheDelay()
    {
        Stage();
        BoxCollider spot = Obj("targetSpot").AddComponent<BoxCollider>();
        Transform board = Obj("board").transform;
        // With rotateDelay 1, a hit is expected within 3.1 seconds to turn the board to 270
        // degrees around y and switch the spot collider off. Within 5 more seconds the board turns
        // back to 0 and the spot is on again.
        var target = Inactive<targetSpotHit>("spotTarget", t =>
        {
            t.useMultiSpots = false;
            t.targetObjectToRotate = board;
            t.tSpot = spot.transform;
            t.rotateDelay = 1f;
        });
        GameObject bullet = Bullet();
        target.SendMessage("OnCollisionEnter", new Collision(bullet, Vector3.zero, Vector3.back));
        Host.RunFor(3.1f);
        Assert.True(bullet == null);
        Assert.False(spot.enabled);
        Assert.Equal(270f, board.eulerAngles.y, 1);
        Host.RunFor(5f);
        Assert.Equal(0f, board.eulerAngles.y, 1);
        Assert.True(spot.enabled);
    }

    [Fact]
    public void TheLastRopeCutFreesTheBanditAndOneWayTargetsTurnAQuarter()
    {
        Stage();
        // Each tuple names the bool field that picks the rope mode, the number of rope targets and
        // the bandit bool expected once all of them are cut. Each target hides the rope at
        // ropeToKill, so a cut of 2 hides rope[1], and also hides itself. The escape bool must
        // stay false until the last target is hit.
        foreach (var (mode, ropes, escape) in new[] { ("targetRopes", 3, "nedEscape"), ("targetRopesWindmill", 4, "georgeEscape"), ("targetRopesTotem", 4, "chilliEscape") })
        {
            foreach (string n in new[] { "targetSpot", "targetSpot2", "targetSpot3", "targetSpot4" }) Obj(n).AddComponent<BoxCollider>();
            GameObject[] rope = Enumerable.Range(1, 4).Select(i => Obj("rope" + i)).ToArray();
            Animator bandit = Anim("bandit");
            for (int r = 1; r <= ropes; r++)
            {
                int cut = r;
                var t = Inactive<targetSpotHit>("ropeTarget", x =>
                {
                    x.targetObjectToRotate = x.tSpot = Obj("board").transform;
                    typeof(targetSpotHit).GetField(mode).SetValue(x, true);
                    x.banditAnim = bandit;
                    x.rope1 = rope[0]; x.rope2 = rope[1]; x.rope3 = rope[2]; x.rope4 = rope[3];
                    x.ropeToKill = cut;
                });
                Assert.False(bandit.GetBool(escape));
                t.SendMessage("OnCollisionEnter", new Collision(Bullet(), Vector3.zero, Vector3.back));
                Assert.False(rope[r - 1].activeSelf);
                Assert.False(t.gameObject.activeSelf);
            }
            Assert.True(bandit.GetBool(escape));
            Host.Frame();
            // The spots made for this mode are destroyed between frames, so the next mode starts
            // with only its own four.
            foreach (var go in GameObject.FindGameObjectsWithTag("Untagged").Where(g => g.name.StartsWith("targetSpot"))) Object.Destroy(go);
            Host.Frame();
        }

        Obj("targetSpotSpiralTarget").AddComponent<BoxCollider>();
        Transform totem = Obj("totem").transform;
        GameObject eye = Obj("eye");
        // A hit on the one-way target hides the eye and the target itself and plays spotHit. After
        // 3.1 seconds the totem has turned a quarter, 90 degrees around local y, and both
        // reappear.
        var oneWay = Inactive<targetSpotHitOneWay>("oneWay", t => { t.targetObjectToRotate = totem; t.eye1 = eye; t.targetHitSound = StageScene.Clip("spotHit"); });
        oneWay.SendMessage("OnCollisionEnter", new Collision(Bullet(), Vector3.zero, Vector3.back));
        Assert.False(eye.activeSelf || oneWay.gameObject.activeSelf);
        Assert.True(Played("spotHit"));
        Host.RunFor(3.1f);
        Assert.Equal(90f, totem.localEulerAngles.y, 1);
        Assert.True(eye.activeSelf && oneWay.gameObject.activeSelf);

        // A cart box in the gate area switches its spot off and back on.
        BoxCollider gateSpot = Obj("targetSpot").AddComponent<BoxCollider>();
        var gate = Obj("gate").AddComponent<gateAreaControl>();
        gate.tsHit = Inactive<targetSpotHit>("gateTarget", x => x.useMultiSpots = false);
        Collider cartbox = Body("cartbox", Vector3.zero).GetComponent<Collider>();
        gate.SendMessage("OnTriggerEnter", cartbox);
        Assert.False(gateSpot.enabled || gate.tsHit.gameObject.activeSelf);
        gate.SendMessage("OnTriggerExit", cartbox);
        Assert.True(gateSpot.enabled && gate.tsHit.gameObject.activeSelf);
    }

    [Fact]
    public void TheSightMovesToATinAheadAndTurnsRed()
    {
        // With the capsule raycast off, the sight is expected after 2 seconds to sit 3.5 units
        // ahead on z, use the red texture and report a tin 9 units away. Hiding every tin brings
        // back the normal texture after one frame.
        StageScene s = Stage(setup: st => st.crossHair.capsuleRaycastOn = false);
        Host.RunFor(2f);
        Assert.Equal(3.5f, s.crossHair.movingCenter.localPosition.z, 2);
        Assert.Equal("red", s.crossHair.movingCenter.GetComponent<Renderer>().material.mainTexture.name);
        Assert.Equal(9f, s.crossHair.tinDistance, 3);
        foreach (var tin in s.tins) tin.SetActive(false);
        Host.Frame();
        Assert.Equal("normal", s.crossHair.movingCenter.GetComponent<Renderer>().material.mainTexture.name);

        // A guideSetting of 1 hides TargetGuide and 0 shows it, matching the values the menu's
        // guide toggles save.
        foreach (int setting in new[] { 1, 0 })
        {
            Host.Reset();
            PlayerPrefs.SetInt("guideSetting", setting);
            GameObject guide = null;
            Stage(setup: st => guide = Obj("TargetGuide"));
            Assert.Equal(setting == 0, guide.activeSelf);
        }
    }

    [Fact]
    public void ABulletLeavesOneHoleOnAStaticSurfaceAndAClickProjectsADecal()
    {
        StageScene s = Stage();
        // The plank is tagged static and sits 0.4 ahead of the bullet. Three frames of
        // bulletRaycast are expected to leave one wood hole, and moving the bullet closer for two
        // more frames adds none.
        Body("plank", new Vector3(10, 1, 0.4f), "static");
        GameObject bullet = Obj("bullet", new Vector3(10, 1, 0));
        bullet.AddComponent<BoxCollider>().size = Vector3.one * 0.05f;
        bullet.AddComponent<bulletRaycast>();
        Host.Frames(3);
        Assert.Equal(1, Count("woodBulletHole(Clone)"));
        bullet.transform.position = new Vector3(10, 1, 0.05f);
        Host.Frames(2);
        Assert.Equal(1, Count("woodBulletHole(Clone)"));

        GameObject decal = Obj("decal");
        decal.AddComponent<ch.sycoforge.Decal.EasyDecal>();
        // The decal object is registered as a prefab. A click at the screen centre is expected to
        // place one clone under the second tin at (0, 1, 9), the same 9 units the sight reports.
        Host.MakePrefab(decal);
        Obj("clicker").AddComponent<testBullethole>().DecalPrefab = decal.GetComponent<ch.sycoforge.Decal.EasyDecal>();
        Input.Click(new Vector3(Screen.width / 2f, Screen.height / 2f, 0));
        Host.Frame();
        Transform placed = s.tins[1].transform.Cast<Transform>().Single(t => t.name == "decal(Clone)");
        Assert.Equal(new Vector3(0, 1, 9), placed.position);
    }

    /// <summary>
    /// Makes count disabled animators, each with a jointBreakHand, and assigns them through
    /// reflection to fields with two-digit numbers. An i of 0 fills hand01 and jointbreak01, and an
    /// i of 8 fills hand09 and jointbreak09. The controller's sound manager comes from the current
    /// stage.
    /// </summary>
    static (Animator[], jointBreakHand[]) Hands(MonoBehaviour controller, int count)
    {
        var anims = new Animator[count];
        var joints = new jointBreakHand[count];
        for (int i = 0; i < count; i++)
        {
            anims[i] = Anim("hand" + i);
            anims[i].enabled = false;
            joints[i] = anims[i].gameObject.AddComponent<jointBreakHand>();
            controller.GetType().GetField("hand" + (i + 1).ToString("00")).SetValue(controller, anims[i]);
            controller.GetType().GetField("jointbreak" + (i + 1).ToString("00")).SetValue(controller, joints[i]);
        }
        controller.GetType().GetField("sManager").SetValue(controller, StageScene.current.sound);
        return (anims, joints);
    }

    [Fact]
    public void ZombieHandsRiseAfterSixSecondsSkippingBrokenOnes()
    {
        Stage();
        var controller = Obj("hands").AddComponent<handController>();
        var (hands, joints) = Hands(controller, 9);
        // Every hand except index 4 is broken. None may rise by 5.9 seconds, and by 6.1 seconds
        // only hand 4 is enabled, so broken hands are skipped. turnOffAnim then disables it, and
        // once its joint breaks too, nothing rises in the next 3 seconds.
        for (int i = 0; i < 9; i++) if (i != 4) joints[i].SendMessage("OnJointBreak", 100f);
        Host.RunFor(5.9f);
        Assert.DoesNotContain(hands, h => h.enabled);
        Host.RunFor(0.2f);
        Assert.Equal(new[] { 4 }, Enumerable.Range(0, 9).Where(i => hands[i].enabled));
        hands[4].gameObject.AddComponent<handControl>().handAnim = hands[4];
        hands[4].GetComponent<handControl>().turnOffAnim();
        Assert.False(hands[4].enabled);
        joints[4].SendMessage("OnJointBreak", 100f);
        Host.RunFor(3f);
        Assert.DoesNotContain(hands, h => h.enabled);

        // With twelve unbroken hands, exactly one is expected to be enabled after 6.1 seconds.
        var twelve = Obj("hands2").AddComponent<handController2>();
        var (hands2, _) = Hands(twelve, 12);
        Host.RunFor(6.1f);
        Assert.Single(hands2, h => h.enabled);
    }

    [Fact]
    public void BrokenJointsFreeTheirPartsAndCountDown()
    {
        Stage();
        GameObject hook = Obj("hook");
        Obj("child").transform.parent = hook.transform;
        GameObject bullet = Obj("stuckBullet");
        // jointBreak is expected to destroy the stuck bullet and detach the hook's children by the
        // next frame.
        hook.AddComponent<jointBreak>().bullet = bullet;
        hook.SendMessage("OnJointBreak", 10f);
        Host.Frame();
        Assert.True(bullet == null && hook.transform.childCount == 0);

        GameObject post = Obj("post");
        GameObject can = Body("can", Vector3.zero, "tin");
        can.transform.parent = post.transform;
        GameObject dynamite = Body("dynamite", Vector3.zero);
        dynamite.transform.parent = post.transform;
        var action = post.AddComponent<jointBreakAction>();
        action.tincan = can.GetComponent<Rigidbody>();
        action.dynamite = dynamite.GetComponent<Rigidbody>();
        // With canForce 2, the tin gets velocity (0, 2, 0) at once, and both bodies leave the
        // post.
        action.canForce = 2;
        post.SendMessage("OnJointBreak", 10f);
        Assert.Equal(new Vector3(0, 2, 0), can.GetComponent<Rigidbody>().velocity);
        Assert.Null(can.transform.parent);
        Assert.Null(dynamite.transform.parent);

        Animator bandit = Anim("bandit");
        // The chilli and george rope scripts set their bandit's dead bool. The george one also
        // unparents the trigger and removes the trigger zone object by the next frame.
        Obj("chilliRope").AddComponent<jointBreakChilli>().banditAnim = bandit;
        GameObject.Find("chilliRope").SendMessage("OnJointBreak", 1f);
        Assert.True(bandit.GetBool("chilliDead"));
        var end = Obj("georgeRope").AddComponent<jointBreakEnd>();
        end.banditAnim = bandit;
        end.banditTrigger = Obj("trigger").transform;
        end.banditTrigger.parent = end.transform;
        end.banditTriggerObject = Obj("triggerZone");
        end.SendMessage("OnJointBreak", 1f);
        Host.Frame();
        Assert.True(bandit.GetBool("georgeDead") && end.banditTrigger.parent == null && end.banditTriggerObject == null);

        var count = Obj("shark").AddComponent<jointCount>();
        // With jointsToBreak 2, the shark's dive bool stays false after the first break and is set
        // by the second.
        count.jointsToBreak = 2;
        Animator shark = Anim("sharky");
        for (int i = 0; i < 2; i++)
        {
            var j = Obj("joint" + i).AddComponent<jointBreakCount>();
            j.jCount = count;
            j.sharkyAnimator = shark;
            Assert.False(shark.GetBool("dive"));
            j.SendMessage("OnJointBreak", 1f);
        }
        Assert.True(shark.GetBool("dive"));

        var detector = Obj("dynamiteZone").AddComponent<dynamiteDetector>();
        // The dynamite and the tin both enter the zone, and only the dynamite is counted.
        detector.SendMessage("OnTriggerEnter", dynamite.GetComponent<Collider>());
        detector.SendMessage("OnTriggerEnter", can.GetComponent<Collider>());
        Assert.Equal(1, detector.dynamiteCounted);
    }

    [Fact]
    public void TheCartSlowsInTheChangerAndItsSignalsFire()
    {
        StageScene s = Stage();
        // A cart tagged cart with setCartSpeed 0.5 runs its animator at 0.9 inside the changer and
        // sets the signal bool there. Leaving the changer returns the speed to 0.5 after one
        // frame.
        GameObject cart = Body("cartbox", Vector3.zero, "cart");
        var control = cart.AddComponent<cartSpeedControl>();
        control.cartAnim = cart.AddComponent<Animator>();
        control.setCartSpeed = 0.5f;
        var changer = Obj("changer").AddComponent<speedChanger>();
        changer.csControl = control;
        changer.signal1 = Anim("signal");
        changer.SendMessage("OnTriggerEnter", cart.GetComponent<Collider>());
        Host.Frame();
        Assert.Equal(0.9f, control.cartAnim.speed);
        Assert.True(changer.signal1.GetBool("signal"));
        changer.SendMessage("OnTriggerExit", cart.GetComponent<Collider>());
        Host.Frame();
        Assert.Equal(0.5f, control.cartAnim.speed);

        var sound = Obj("track").AddComponent<playCartSound>();
        sound.sManager = s.sound;
        sound.SendMessage("OnTriggerEnter", cart.GetComponent<Collider>());
        Assert.True(Played("cartPassby"));
        GameObject parked = Obj("parkedCart");
        parked.SetActive(false);
        // The state behaviour is called directly with default state info and layer 0, and it is
        // expected to switch the parked cart on.
        new setCartActive { cart = parked }.OnStateEnter(control.cartAnim, default(AnimatorStateInfo), 0);
        Assert.True(parked.activeSelf);
        Obj("arm").AddComponent<playSFX>().sMananger = s.sound;
        GameObject.Find("arm").GetComponent<playSFX>().playSFX1();
        Obj("ring").AddComponent<playBonusFX>().sManager = s.sound;
        GameObject.Find("ring").GetComponent<playBonusFX>().playBonusSound();
        Assert.True(Played("signalArm") && Played("ringBonus"));
    }

    [Fact]
    public void TheOctopusMovesAndPlaysItsCues()
    {
        StageScene s = Stage();
        var place = Obj("tentacleControl").AddComponent<setRandomPosition>();
        place.tentacleLoc = Obj("tentacle").transform;
        place.sManager = s.sound;
        // With random placement on, the tentacle lands at an x from -1 to 2, a z of 0 or 1 and a y
        // of -0.18. With it off, thirty picks cover exactly the three preset positions at x 5, 6
        // and 7. GameTest seeds Random with 1, so the picks are the same on every run.
        place.getRandomNumber();
        Vector3 p = place.tentacleLoc.position;
        Assert.True(p.x >= -1 && p.x <= 2 && (p.z == 0 || p.z == 1) && p.y == -0.18f);
        place.allowRandomPos = false;
        place.randomPos01 = new Vector3(5, 0, 0);
        place.randomPos02 = new Vector3(6, 0, 0);
        place.randomPos03 = new Vector3(7, 0, 0);
        place.randomRot02 = new Vector3(0, 45, 0);
        var seen = new HashSet<float>();
        for (int i = 0; i < 30; i++)
        {
            place.getRandomNumber();
            seen.Add(place.tentacleLoc.position.x);
        }
        Assert.Equal(new HashSet<float> { 5, 6, 7 }, seen);
        place.playTentacleSFX();
        Assert.Contains(Host.clipsPlayed, c => c.name.StartsWith("tentacleSound"));

        // Each octoLookR call is expected to set the matching animator bool through animationCues;
        // only the eat cue also plays sharkyBite.
        var cues = Obj("octopus").AddComponent<animationCues>();
        cues.octoAnim = cues.gameObject.AddComponent<Animator>();
        cues.sManager = s.sound;
        var look = Obj("octoModel").AddComponent<octoLookR>();
        look.animCues = cues;
        look.octoLookRight();
        look.octoLookBehind();
        look.octoStart();
        Assert.True(cues.octoAnim.GetBool("lookRight") && cues.octoAnim.GetBool("lookBehind") && cues.octoAnim.GetBool("start"));
        Assert.False(Played("sharkyBite"));
        look.octoEat01();
        Assert.True(cues.octoAnim.GetBool("eat") && Played("sharkyBite"));

        // Clearing the record lets the assertion require exactly one clip, an octoHurt one from
        // the bullet hit, before the splash calls play theirs.
        Host.clipsPlayed.Clear();
        var hurt = Obj("tentacleHit").AddComponent<hurtSound>();
        hurt.sManager = s.sound;
        hurt.SendMessage("OnCollisionEnter", new Collision(Bullet(), Vector3.zero, Vector3.up));
        var splash = Obj("splash").AddComponent<splashSFX>();
        splash.sManager = s.sound;
        Assert.StartsWith("octoHurt", Host.clipsPlayed.Single().name);
        splash.splashFX1();
        splash.splashFX2();
        Assert.True(Played("tentacleLargeSplashSFX1") && Played("tentacleLargeSplashSFX2"));
    }

    [Fact]
    public void PauseKeepsTheSpeedAndNextLevelPreloadsTheNextScene()
    {
        StageScene s = Stage();
        Animator menu = s.menuGUI.GetComponent<Animator>();
        // Pausing zeroes the bullet-time speed, enables menu input, disables game input and runs
        // the menu animator on unscaled time. resumeGameSpeed before resumeGame leaves the speed
        // at 0; after resumeGame it restores the 0.4 held at the pause.
        s.bulletTime.BulSpeedCurrent = 0.4f;
        s.menuControls.pauseGame();
        Assert.Equal(0f, s.bulletTime.BulSpeedCurrent);
        Assert.True(menu.GetBool("levelPause") && s.menuControls.menuInteraction.enabled && !s.menuControls.gameInteraction.enabled);
        Assert.Equal(AnimatorUpdateMode.UnscaledTime, menu.updateMode);
        s.menuControls.resumeGameSpeed();
        Assert.Equal(0f, s.bulletTime.BulSpeedCurrent);
        s.menuControls.resumeGame();
        s.menuControls.resumeGameSpeed();
        Assert.Equal(0.4f, s.bulletTime.BulSpeedCurrent);
        Assert.True(s.menuControls.gameInteraction.enabled);

        // nextLevel does nothing until the current level has a saved rating, and even "none" is
        // enough to set levelOut.
        s.menuControls.nextLevel();
        Assert.False(menu.GetBool("levelOut"));
        PlayerPrefs.SetString("stage1_1star", "none");
        s.menuControls.nextLevel();
        Assert.True(menu.GetBool("levelOut"));
        // levelOutAction preloads the next level. After two frames preloadComplete is set, but
        // stage1_1 stays loaded until ActivateScene and one more frame switch to stage1_2.
        s.controller.SendMessage("levelOutAction");
        Host.Frames(2);
        Assert.True(menu.GetBool("preloadComplete"));
        Assert.Equal("stage1_1", Application.loadedLevelName);
        s.menuControls.ActivateScene();
        Host.Frame();
        Assert.Equal("stage1_2", Application.loadedLevelName);
        Assert.Equal(2, StageScene.current.level.levelNumber);
    }

    [Fact]
    public void AfterLevelTwelveTheNextStageLoadsWithItsIntroImage()
    {
        // From the twelfth level of stage 3, the next load is stage4_1 and shows the stage intro
        // image, while stage 6 goes on to a thirteenth level.
        StageScene s = Stage("stage3_12");
        s.menuControls.loadNextLevel = true;
        s.menuControls.levelOutAction();
        Host.Frames(2);
        Assert.True(s.menuGUI.GetComponent<Animator>().GetBool("showNewStageImage"));
        Assert.True(s.menuControls.stageIntroItem.activeSelf);
        s.menuControls.ActivateScene();
        Host.Frame();
        Assert.Equal("stage4_1", Application.loadedLevelName);

        s = Stage("stage6_12");
        s.menuControls.loadNextLevel = true;
        s.menuControls.levelOutAction();
        Host.Frames(2);
        s.menuControls.ActivateScene();
        Host.Frame();
        Assert.Equal("stage6_13", Application.loadedLevelName);

        s = StageScene.current;
        // After retryLevel, levelOutAction without loadNextLevel reloads the same level as a new
        // StageScene.
        s.menuControls.retryLevel();
        Assert.True(s.menuGUI.GetComponent<Animator>().GetBool("levelOut"));
        s.menuControls.levelOutAction();
        Host.Frame();
        Assert.Equal("stage6_13", Application.loadedLevelName);
        Assert.NotSame(s, StageScene.current);

        s = StageScene.current;
        s.menuControls.reloadLevelButton();
        s.menuControls.backToMainMenu();
        Assert.True(s.menuGUI.GetComponent<Animator>().GetBool("levelPauseRestart") && s.menuGUI.GetComponent<Animator>().GetBool("levelPauseMainMenu"));
        // callMenu for pause is expected to make the gameplay canvas group neither interactable
        // nor blocking raycasts. The slave passes goToMainMenu on to the menu, which opens
        // settings and plays a gunshot.
        s.menu.callMenu("pause", true, true);
        Assert.False(s.menu.gameplayGUI.interactable || s.menu.gameplayGUI.blocksRaycasts);
        var slave = Obj("menuButtons").AddComponent<menuControllerSlave>();
        slave.SendMessage("goToMainMenu", "settingsMenu");
        Assert.True(s.menuGUI.GetComponent<Animator>().GetBool("settingsMenu") && Played("gunshot"));
        Obj("credits").AddComponent<gameEndRestart>().loadMainMenuNow();
        Host.Frame();
        Assert.Equal("mainMenu_v1", Application.loadedLevelName);
    }

    [Fact]
    public void AimingHelpersFollowTheirTargets()
    {
        StageScene s = Stage();
        GameObject spinner = Obj("spinner");
        spinner.transform.eulerAngles = new Vector3(0, 0, 30);
        // After two frames, detectAngle is expected to copy the spinner's 30 degree z angle into
        // splitBulletAngle, and lookAtTarget turns to 120 degrees. lookAtTargetOther stays at 0
        // until slow motion is on, then turns to 300.
        spinner.AddComponent<detectAngle>().bManager = s.bullets;
        GameObject arrow = Obj("arrow");
        arrow.AddComponent<lookAtTarget>();
        GameObject other = Obj("otherArrow");
        other.AddComponent<lookAtTargetOther>();
        Host.Frames(2);
        Assert.Equal(30f, s.bullets.splitBulletAngle, 2);
        Assert.Equal(120f, arrow.transform.localEulerAngles.z, 2);
        Assert.Equal(0f, other.transform.localEulerAngles.z, 2);
        s.bullets.sloMoOn = true;
        Host.Frame();
        Assert.Equal(300f, other.transform.localEulerAngles.z, 2);

        // The eye is at the origin and the stick end at (1, 0, 0), so facing it gives a forward of
        // Vector3.right.
        GameObject eye = Obj("eye", new Vector3(0, 0, 0));
        var tweak = eye.AddComponent<tweakRotateToStick>();
        tweak.tweakRotate = Obj("stickEnd", new Vector3(1, 0, 0)).transform;
        GameObject flat = Obj("flat");
        flat.transform.eulerAngles = new Vector3(10, 20, 30);
        flat.AddComponent<noRotation>();
        GameObject flying = Body("flying", Vector3.zero);
        flying.GetComponent<Rigidbody>().velocity = new Vector3(0, 1, 1);
        // lookTowardsDirection faces along the velocity, (0, 1, 1) normalized, and keeps that
        // facing once the velocity drops to zero.
        flying.AddComponent<lookTowardsDirection>();
        var pointer = Obj("pointer").AddComponent<lookAtStick>();
        pointer.thePointer = pointer.transform;
        pointer.theStick = Obj("stick", new Vector3(1, 0, 0)).transform;
        Obj("logger").AddComponent<detectRotation>();
        var logs = new List<string>();
        Debug.logger = logs.Add;
        Host.Frame();
        Assert.Equal(Vector3.right, eye.transform.forward);
        Assert.Equal(Quaternion.identity, flat.transform.rotation);
        Assert.Equal(new Vector3(0, 1, 1).normalized, flying.transform.forward);
        flying.GetComponent<Rigidbody>().velocity = Vector3.zero;
        Host.Frame();
        Assert.Equal(new Vector3(0, 1, 1).normalized, flying.transform.forward);
        // lookAtStick turns the pointer only about z, so the quaternion's x and y stay 0.
        Assert.Equal(0f, pointer.transform.rotation.x);
        Assert.Equal(0f, pointer.transform.rotation.y);
        Assert.NotEqual(0f, pointer.transform.rotation.z);
        Assert.Contains(logs, l => l.StartsWith("hello"));
    }

    [Fact]
    public void MovementHelpersPushSpinAndSteer()
    {
        StageScene s = Stage();
        GameObject sensor = Obj("sensorTarget");
        var spin = sensor.AddComponent<spinSensor>();
        spin.spinningObject = Obj("wheel").transform;
        spin.spinGraphic = Obj("graphic").AddComponent<Rigidbody2D>();
        // The first frame gives the wheel's starting angle. Turning it to 20 degrees spins the
        // graphic with positive angular velocity, and after turning it back and two frames the
        // spin is below 0.001.
        Host.Frame();
        spin.spinningObject.eulerAngles = new Vector3(0, 0, 20);
        Host.Frame();
        Assert.True(spin.spinGraphic.angularVelocity > 0);
        spin.spinningObject.eulerAngles = Vector3.zero;
        Host.Frames(2);
        Assert.True(spin.spinGraphic.angularVelocity < 0.001f);
        // A wheel that starts turned pushes nothing, and keeps its way past the half turn.
        var turned = Obj("sensorTarget2").AddComponent<spinSensor>();
        turned.spinningObject = Obj("wheel2").transform;
        turned.spinningObject.eulerAngles = new Vector3(0, 0, 170);
        turned.spinGraphic = Obj("graphic2").AddComponent<Rigidbody2D>();
        Host.Frame();
        Assert.Equal(0f, turned.spinGraphic.angularVelocity);
        turned.spinningObject.eulerAngles = new Vector3(0, 0, 190);
        Host.Frame();
        Assert.True(turned.spinGraphic.angularVelocity > 0);

        GameObject slider = Obj("slider", new Vector3(2, 3, 0));
        slider.SetActive(false);
        var joint = slider.AddComponent<SliderJoint2D>();
        slider.AddComponent<lockAxis>();
        slider.SetActive(true);
        // lockAxis is expected to set the slider's angle to 90 and its connected anchor's y to the
        // object's own y of 3.
        Assert.Equal(90f, joint.angle);
        Assert.Equal(3f, joint.connectedAnchor.y);
        GameObject heavy = Body("heavy", Vector3.zero);
        heavy.SetActive(false);
        heavy.AddComponent<increaseAngularSpeed>();
        heavy.SetActive(true);
        Assert.Equal(50f, heavy.GetComponent<Rigidbody>().maxAngularVelocity);

        GameObject rubber = Body("rubber", Vector3.zero);
        rubber.transform.parent = s.muzzle.transform;
        var force = rubber.AddComponent<rubberBulletForce>();
        force.boing = StageScene.Clip("boing");
        // On its first frame the rubber bullet under the muzzle gets a forward z velocity and
        // loses its parent. Hitting a tin then turns gravity on and plays boing.
        Host.Frame();
        Assert.True(rubber.GetComponent<Rigidbody>().velocity.z > 0);
        Assert.Null(rubber.transform.parent);
        rubber.SendMessage("OnCollisionEnter", new Collision(s.tins[0], Vector3.zero, Vector3.up));
        Assert.True(rubber.GetComponent<Rigidbody>().useGravity && Played("boing"));

        GameObject stickBase = Obj("joystick", new Vector3(50, 50, 0));
        var stick = stickBase.AddComponent<Joystick>();
        GameObject ship = Obj("ship");
        var control = ship.AddComponent<joystickControl>();
        control.Joystick = stick;
        control.controlsActive = true;
        // The stick sits at (50, 50), and dragging to (150, 50) gives full right deflection of 1.
        // Sixty frames move the ship to x 7, sixty more with slow motion on move it 10 further to
        // 17, and after pointer up it stays at 17.
        stick.OnDrag(new PointerEventData { position = new Vector2(150, 50) });
        Assert.Equal(1f, stick.horizontal);
        Host.Frames(60);
        Assert.Equal(7f, ship.transform.position.x, 1);
        s.bullets.sloMoOn = true;
        Host.Frames(60);
        Assert.Equal(17f, ship.transform.position.x, 1);
        stick.OnPointerUp(new PointerEventData());
        Host.Frames(10);
        Assert.Equal(17f, ship.transform.position.x, 1);
    }

    [Fact]
    public void UiHelpersHideFadeAndRemove()
    {
        StageScene s = Stage();
        GameObject button = Obj("usedButton");
        // destroyThis removes the button within 61 frames. By then killObject has faded the
        // trail's alpha to 0.5, and it destroys the trail within another 1.1 seconds.
        button.AddComponent<killBulletButton>().destroyThis();
        GameObject trail = Obj("trailBullet");
        trail.AddComponent<Renderer>();
        trail.AddComponent<killObject>().trail = trail;
        Host.Frames(61);
        Assert.True(button == null);
        Assert.Equal(0.5f, trail.GetComponent<Renderer>().material.color.a, 1);
        Host.RunFor(1.1f);
        Assert.True(trail == null);

        GameObject mesh = Obj("buttonMesh");
        var shown = mesh.AddComponent<Renderer>();
        var hider = Obj("hider").AddComponent<destroyButton>();
        hider.buttonPrefab = mesh.transform;
        hider.hideButton();
        Assert.False(shown.enabled);
        hider.showButton();
        Assert.True(shown.enabled);
        GameObject hidden = Obj("hidden");
        // HideButton is expected to switch the inactive object back on and raise its canvas alpha
        // from 0 to 1.
        hidden.AddComponent<CanvasRenderer>().SetAlpha(0);
        var invisible = hidden.AddComponent<invisibleOnStart>();
        hidden.SetActive(false);
        invisible.HideButton();
        Assert.True(hidden.activeSelf);
        Assert.Equal(1f, hidden.GetComponent<CanvasRenderer>().GetAlpha());

        var stop = Obj("chamberButton").AddComponent<stopAnim>();
        stop.buttonAnim = Anim("buttonAnim");
        stop.bBlocker = s.blocker;
        s.blocker.SetActive(true);
        // StopAnim freezes the button animation and hides the blocker, and PlayAnim sets the speed
        // back to 1.
        stop.StopAnim();
        Assert.True(stop.buttonAnim.speed == 0 && !s.blocker.activeSelf);
        stop.PlayAnim();
        Assert.Equal(1f, stop.buttonAnim.speed);
        var triggers = Obj("triggers").AddComponent<eventTriggerControl>();
        triggers.eTrigger = triggers.gameObject.AddComponent<EventTrigger>();
        // eventTriggerControl switches the trigger off on its first frame, and enableEventTriggers
        // switches it back on.
        Host.Frame();
        Assert.False(triggers.eTrigger.enabled);
        triggers.enableEventTriggers();
        Assert.True(triggers.eTrigger.enabled);

        var credits = Obj("credits").AddComponent<fadeOutCredits>();
        credits.fadeAnim = Anim("creditsAnim");
        credits.fadeOutNow();
        Assert.True(credits.fadeAnim.GetBool("fadeOut"));
        // Each set call is followed by its clearing call, so both gun bools end false.
        s.bullets.gunAnim.shootGunAnim();
        s.bullets.gunAnim.shootGunAnimFalse();
        s.bullets.gunAnim.reloadGunAnim();
        s.bullets.gunAnim.reloadGunAnimFalse();
        Assert.False(s.bullets.gunAnim.anim.GetBool("shoots") || s.bullets.gunAnim.anim.GetBool("reloads"));
        Animator menu = s.menuGUI.GetComponent<Animator>();
        menu.speed = 0;
        var play = Obj("intro").AddComponent<playMainMenu>();
        s.menuGUI.SetActive(false);
        // playMainMenuNow reactivates the menu canvas, sets levelStart and raises the animator
        // speed from 0 to 1.
        play.playMainMenuNow();
        Assert.True(s.menuGUI.activeSelf && menu.GetBool("levelStart") && menu.speed == 1);

        var logs = new List<string>();
        Debug.logger = logs.Add;
        // The two lines must arrive in this order: tinScorer's contact log, then testBug's "kill".
        Obj("scorer").AddComponent<tinScorer>().SendMessage("OnTriggerStay", s.tins[0].GetComponent<Collider>());
        Obj("bug").AddComponent<testBug>().testMessage();
        Assert.Equal(new[] { "I'm touching something", "kill" }, logs);
    }
}
