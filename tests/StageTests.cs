/*
 * Plays the stage through xUnit facts that each build a StageScene with Stage, sometimes with a
 * setup callback that changes scene components such as maxBulletsAllowed, and then drive it with
 * Host by frames or by seconds. The facts either call component methods directly or deliver
 * trigger and collision messages with SendMessage, and then check counters, texts, velocities,
 * PlayerPrefs keys, animator flags and the clip names collected in Host.clipsPlayed. Static
 * helpers build extra components (the gun upgrade, the heavy target, meters, walls) or repeat one
 * round of assertions over several target types. Where a fact builds a second scene, it calls
 * Host.Reset first. PlayerPrefs keeps its values across those rebuilds unless DeleteAll is called,
 * and the rating facts rely on that.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>The stage, played through the scene the example builds.</summary>
public class StageTests : GameTest
{
    /// <summary>
    /// With default settings the level expects 8 bullets in total, a full chamber of 6 and 3 tins,
    /// and a running clock. The second scene checks that a limit of 4 bullets loads only 4 chamber
    /// slots.
    /// </summary>
    [Fact]
    public void StartingALevelLoadsTheChamberAndStartsTheClock()
    {
        StageScene s = Stage();
        Assert.Equal(8, s.level.bulletsRemaining);
        Assert.Equal(6, s.bullets.bulletsInChamber);
        // Each of the six chamber buttons, indices 0 to 5, must be a direct child of the chamber
        // object, not just exist somewhere in the scene.
        Assert.All(Enumerable.Range(0, 6), i => Assert.Same(s.chamber.transform, s.Button(i).transform.parent));
        Assert.Equal(3, s.level.tinsRemaining);
        Assert.True(s.timer.startTimer);
        // The text is captured and compared after 30 frames, so the clock has to actually advance,
        // not just have startTimer set.
        string shown = s.timer.timerText.text;
        Host.Frames(30);
        Assert.NotEqual(shown, s.timer.timerText.text);

        // Clears the first scene before a second Stage call in the same fact.
        Host.Reset();
        // The limit is applied in setup, before the level loads its chamber, so 4 bullets give
        // buttons 0 to 3, no button 4, and a bullet count text of "4".
        s = Stage(setup: st => st.level.maxBulletsAllowed = 4);
        Assert.NotNull(s.Button(3));
        Assert.Null(s.Button(4));
        Assert.Equal("4", s.level.bulletCount.text);
        Assert.Equal(4, s.bullets.bulletsInChamber);
    }

    /// <summary>
    /// Builds a gunSpeed with separate gun and chamber parents, each with its own Renderer, an
    /// Animator on the upgrade object, and one prefab for each of the three tiers, for use inside a
    /// Stage setup callback.
    /// </summary>
    static gunSpeed Gun(StageScene s)
    {
        GameObject g = Obj("gunUpgrade");
        var gun = g.AddComponent<gunSpeed>();
        gun.gunParent = Obj("gunParent");
        gun.gunParentAttached = gun.gunParent.transform;
        gun.gunParentRenderer = gun.gunParent.AddComponent<Renderer>();
        // The chamber parent sits at (0, 1, 2). The upgrade fact expects the fitted chamber at (0,
        // 1.235, 2.15), which is an offset of (0, 0.235, 0.15) from this point.
        gun.chamberParent = Obj("chamberParent", new Vector3(0, 1, 2));
        gun.chamberParentAttached = gun.chamberParent.transform;
        gun.chamberParentRenderer = gun.chamberParent.AddComponent<Renderer>();
        gun.thisAnim = g.AddComponent<Animator>();
        foreach (string tier in new[] { "bronze", "silver", "gold" })
        {
            // Fills the public fields bronzeGun, silverGun, goldGun and the matching Chamber
            // fields by reflection. If a name does not match a public field, GetField returns null
            // and SetValue throws.
            typeof(gunSpeed).GetField(tier + "Gun").SetValue(gun, Host.MakePrefab(Obj(tier + "Gun")));
            typeof(gunSpeed).GetField(tier + "Chamber").SetValue(gun, Host.MakePrefab(Obj(tier + "Chamber")));
        }
        return gun;
    }

    /// <summary>
    /// For each tier, when its "Ultimate" flag is saved for stage 1, the gun is expected to get
    /// that tier's spin and reload speeds, chamber, gun model and animator controller. Without any
    /// flag, the defaults apply and nothing is fitted.
    /// </summary>
    [Fact]
    public void GunUpgradeFitsTheBestTierEarned()
    {
        // Each row holds the tier, the expected barrelSpinSpeed, the expected fullReloadSpeed and
        // the controller name. Rows run from best to worst: gold 0.06/0.4, silver 0.09/0.6, bronze
        // 0.12/0.8.
        var tiers = new[] { ("gold", 0.06f, 0.4f, "gunControllerGolden"), ("silver", 0.09f, 0.6f, "gunControllerSilvern"), ("bronze", 0.12f, 0.8f, "gunControllerBronzen") };
        foreach (var (tier, barrel, reload, controller) in tiers)
        {
            Host.Reset();
            // DeleteAll stops flags from an earlier row leaking into this one. The bronze flag is
            // then set in every row, so the gold and silver rows check that the higher tier wins
            // over bronze.
            PlayerPrefs.DeleteAll();
            PlayerPrefs.SetString("stage1" + tier + "Ultimate", "yes");
            PlayerPrefs.SetString("stage1bronzeUltimate", "yes");
            gunSpeed gun = null;
            // The gun is assigned inside the setup closure so the fact can inspect it after the
            // scene starts.
            StageScene s = Stage(setup: st => gun = Gun(st));
            Assert.Equal(barrel, s.bullets.barrelSpinSpeed);
            Assert.Equal(reload, s.bullets.fullReloadSpeed);
            // When an upgrade is fitted, the plain gun parent's renderer is expected to be turned
            // off.
            Assert.False(gun.gunParentRenderer.enabled);
            // Single requires exactly one clone of this tier's chamber under the chamber parent.
            // The "(Clone)" suffix is the name Unity's Instantiate gives a copy.
            Transform chamber = gun.chamberParentAttached.Cast<Transform>().Single(t => t.name == tier + "Chamber(Clone)");
            Assert.Equal(new Vector3(0, 1.235f, 2.15f), chamber.position);
            Assert.Contains(gun.gunParentAttached.Cast<Transform>(), t => t.name == tier + "Gun(Clone)");
            Assert.Equal(controller, gun.thisAnim.runtimeAnimatorController.name);
        }
        Host.Reset();
        PlayerPrefs.DeleteAll();
        gunSpeed plain = null;
        // With no flags saved, barrelSpinSpeed stays 0.15, fullReloadSpeed stays 1 and no gun
        // model is attached.
        StageScene none = Stage(setup: st => plain = Gun(st));
        Assert.Equal(0.15f, none.bullets.barrelSpinSpeed);
        Assert.Equal(1f, none.bullets.fullReloadSpeed);
        Assert.Empty(plain.gunParentAttached.Cast<Transform>());
    }

    /// <summary>
    /// One shot parents bullet0 to the muzzle and lowers both counters, from 6 to 5 in the chamber
    /// and from 8 to 7 in the level. When the only allowed bullet is fired, the level ends about
    /// three seconds later and further shots are refused.
    /// </summary>
    [Fact]
    public void FiringClonesTheBulletUnderTheMuzzleAndTheLastOneEndsTheLevel()
    {
        StageScene s = Stage();
        // Every fact fires with the argument 6.
        s.bullets.fireBullet(6);
        // The first bullet cloned in a scene is named bullet0. Later facts look up bullet paths
        // under this same name.
        GameObject bullet = GameObject.Find("bullet0");
        Assert.Same(s.muzzle.transform, bullet.transform.parent);
        Assert.Equal(5, s.bullets.bulletsInChamber);
        Assert.Equal("5", s.bullets.bulletsRemaining.text);
        Assert.Equal("7", s.level.remainingBulletsText.text);
        // The gun animator's "shoots" bool and the "colt45shot" clip record that the shot was
        // animated and sounded.
        Assert.True(s.bullets.gunAnim.anim.GetBool("shoots"));
        Assert.True(Played("colt45shot"));

        Host.Reset();
        // With maxBulletsAllowed 1, the first shot uses the last bullet.
        s = Stage(setup: st => st.level.maxBulletsAllowed = 1);
        s.bullets.fireBullet(6);
        // The remaining-bullets text switches to the word "EMPTY" instead of showing "0", and the
        // blocker object comes up.
        Assert.Equal("EMPTY", s.level.remainingBulletsText.text);
        Assert.True(s.blocker.activeSelf);
        // After 2.9 s the level has not ended yet, and after another 0.2 s it has, so the end
        // falls between 2.9 s and 3.1 s after the last shot.
        Host.RunFor(2.9f);
        Assert.False(s.level.levelEnded);
        Host.RunFor(0.2f);
        Assert.True(s.level.levelEnded);
        // Once the level has ended, a shot clones no second bullet, so no object named bullet1
        // appears.
        s.bullets.fireBullet(6);
        Assert.Null(GameObject.Find("bullet1"));
    }

    /// <summary>
    /// Holding a chamber button turns on slow motion after between 0.1 s and 0.5 s. Slow motion
    /// zooms both cameras, ties Time.timeScale to the bullet speed, and after a few seconds
    /// releases the bullet and restores normal speed. Letting go early ends it at once and turns
    /// the chamber by one slot.
    /// </summary>
    [Fact]
    public void SlowMotionZoomsSlowsTimeAndEasesBack()
    {
        StageScene s = Stage();
        // Press returns the bullet it fired. The fact keeps it to check later that the bullet is
        // detached from the muzzle.
        GameObject bullet = s.Press(0);
        Host.RunFor(0.1f);
        Assert.False(s.bullets.sloMoOn);
        Host.RunFor(0.4f);
        Assert.True(s.bullets.sloMoOn);
        Assert.True(s.zoom.isZoomed && s.zoomGun.isZoomed);
        // The slowed speed must lie between 0.09 and 0.2, and Time.timeScale must equal it
        // exactly, so physics and animation slow down together.
        Assert.InRange(s.bulletTime.BulSpeedCurrent, 0.09f, 0.2f);
        Assert.Equal(s.bulletTime.BulSpeedCurrent, Time.timeScale);
        // Below 59 means the zoom has narrowed the field of view from Unity's default of 60.
        Assert.True(s.zoom.GetComponent<Camera>().fieldOfView < 59f);
        // After three more seconds slow motion has ended, the speed is back to 1, and the bullet
        // has no parent, so it no longer follows the muzzle.
        Host.RunFor(3f);
        Assert.False(s.bullets.sloMoOn);
        Assert.Equal(1f, s.bulletTime.BulSpeedCurrent);
        Assert.Null(bullet.transform.parent);

        // Letting go early stops it and turns the chamber.
        s.Press(1);
        Host.RunFor(0.4f);
        s.Release(1);
        Host.RunFor(1f);
        Assert.False(s.bullets.sloMoOn);
        Assert.Equal(1f, Time.timeScale);
        // Unity reports localEulerAngles in the range 0 to 360, so a turn of one slot, 60 degrees
        // backwards, reads as 300 here. The check allows a tolerance of one decimal place.
        Assert.Equal(300f, s.chamber.transform.localEulerAngles.z, 1);

        // timeStart.startGame restores the bullet speed from 0 to 1 and clears the "instructions"
        // bool on its animator.
        var start = Obj("instructions").AddComponent<timeStart>();
        start.bTime = s.bulletTime;
        start.instructionAnim = start.gameObject.AddComponent<Animator>();
        start.instructionAnim.SetBool("instructions", true);
        s.bulletTime.BulSpeedCurrent = 0;
        start.startGame();
        Assert.Equal(1f, s.bulletTime.BulSpeedCurrent);
        Assert.False(start.instructionAnim.GetBool("instructions"));

        // A camera with bulletZoomStatic and isZoomed set is expected to show a field of view of 5
        // after one frame.
        GameObject fixedCam = Obj("fixedCam");
        fixedCam.AddComponent<Camera>();
        fixedCam.AddComponent<bulletZoomStatic>().isZoomed = true;
        Host.Frame();
        Assert.Equal(5f, fixedCam.GetComponent<Camera>().fieldOfView);
    }

    /// <summary>
    /// Simulates a drag on a chamber button by calling its JoystickSmall.OnDrag directly, with the
    /// pointer at the button's position plus an offset in screen units.
    /// </summary>
    static void Drag(StageScene s, int button, Vector2 offset)
    {
        GameObject b = s.Button(button);
        // Casting the position to Vector2 drops its z, so only the x and y offset reach the
        // joystick.
        b.GetComponent<JoystickSmall>().OnDrag(new PointerEventData { position = (Vector2)b.transform.position + offset });
    }

    /// <summary>
    /// A drag during slow motion is stored as joyPos, and over the next frames it moves the target
    /// point of the bullet's path. The path's middle knot follows that point. After slow motion
    /// ends, the point stops moving and joyPos goes back to zero.
    /// </summary>
    [Fact]
    public void DraggingInSlowMotionBendsTheBulletPath()
    {
        StageScene s = Stage();
        s.Press(0);
        Host.RunFor(0.4f);
        Drag(s, 0, new Vector2(40, 20));
        // The offset (40, 20) comes back unchanged as a Vector3 with z 0, so joyPos is the raw
        // drag offset, not a normalised direction.
        Assert.Equal(new Vector3(40, 20, 0), s.bullets.joyPos);
        Host.Frames(60);
        targetPoint path = GameObject.Find("bullet0/bulletPath").GetComponent<targetPoint>();
        // After 60 frames the target point has moved only part of the way, to x between 0.15 and
        // 0.27 and y between 0.1 and 0.24.
        Assert.InRange(path.targetP.x, 0.15f, 0.27f);
        Assert.InRange(path.targetP.y, 0.1f, 0.24f);
        // Knot 2 of spline 0 tracks targetP.x to two decimal places, while its z stays fixed at 6.
        Assert.Equal(path.targetP.x, path.Mshape.GetKnotPos(0, 2).x, 2);
        Assert.Equal(6f, path.Mshape.GetKnotPos(0, 2).z, 4);
        Assert.True(path.Mshape.animate);

        // Out of slow motion the tweens stop.
        s.Release(0);
        Host.RunFor(0.5f);
        // Sampled half a second after release. Thirty more frames must leave the point exactly
        // where it was.
        Vector3 stopped = path.targetP;
        Host.Frames(30);
        Assert.Equal(stopped, path.targetP);
        Assert.Equal(Vector3.zero, s.bullets.joyPos);
    }

    /// <summary>
    /// A split bullet has two paths, and a drag bends the second one to the mirror image of the
    /// first in x. Separately, killTween.KillTween freezes a path that is already moving.
    /// </summary>
    [Fact]
    public void SplitBulletsBendMirroredAndKillTweenStopsAPath()
    {
        StageScene s = Stage();
        // Pressing with the extra argument 4 fires a bullet that has both bulletPath and
        // bulletPath2 under bullet0, as the lookups below expect.
        s.Press(0, 4);
        Host.RunFor(0.4f);
        Drag(s, 0, new Vector2(40, 20));
        Host.Frames(20);
        targetPoint one = GameObject.Find("bullet0/bulletPath").GetComponent<targetPoint>();
        targetPoint two = GameObject.Find("bullet0/bulletPath2").GetComponent<targetPoint>();
        Assert.True(one.targetP.x > 0.01f);
        // The second path's x must be the exact negative of the first path's x, to four decimal
        // places.
        Assert.Equal(-one.targetP.x, two.targetP.x, 4);

        Host.Reset();
        Stage();
        // Path3 builds the nested hierarchy named by the slash-separated path. The bare path
        // stands alone here, with no fired bullet.
        GameObject p = Path3("bullet-1/bulletPath");
        targetPoint path = p.AddComponent<targetPoint>();
        path.Mshape = p.AddComponent<MegaShapeLine>();
        // Starts the curve towards (1, 0, 0). Two frames later the point is partway there, and
        // then every tween is killed.
        path.bulletPathCurve(new Vector3(1, 0, 0), Vector3.zero, Vector3.zero, true, Vector3.zero, Vector3.zero, 0);
        Host.Frames(2);
        Obj("killer").AddComponent<killTween>().KillTween();
        float x = path.targetP.x;
        Host.Frames(20);
        // The captured x must lie strictly between the start and the target, and must not change
        // over the following 20 frames.
        Assert.InRange(x, 0.001f, 0.99f);
        Assert.Equal(x, path.targetP.x);
    }

    /// <summary>
    /// Turning the barrel by hand moves one slot and plays the short spin sound. Once all six
    /// rounds are fired and slow motion stops, the chamber refills to six with a long spin and the
    /// reload animation.
    /// </summary>
    [Fact]
    public void AnEmptyChamberReloadsWithAFullTurn()
    {
        // Fourteen allowed bullets leave eight after the six shots below, so the refill can take a
        // full six.
        StageScene s = Stage(setup: st => st.level.maxBulletsAllowed = 14);
        s.bullets.rotateBarrel();
        Host.RunFor(0.5f);
        Assert.Equal(300f, s.chamber.transform.localEulerAngles.z, 1);
        Assert.True(Played("barrelSpinShort"));

        for (int i = 0; i < 6; i++) s.bullets.fireBullet(6);
        // The frame after destroyStragglerButtons lets the Unity Destroy calls finish, because
        // Destroy removes objects at the end of the frame.
        s.bullets.destroyStragglerButtons();
        Host.Frame();
        Assert.Null(s.Button(0));
        // Stopping bullet time with an empty chamber is what starts the reload, so
        // barrelIsSpinning is already set right after the call.
        s.bulletTime.stopBulletTime();
        Assert.True(s.bullets.barrelIsSpinning);
        Host.RunFor(1f);
        Assert.Equal(6, s.bullets.bulletsInChamber);
        // A reload resets bulletsFired to 0 and brings back the buttons up to index 5.
        Assert.Equal(0, s.bullets.bulletsFired);
        Assert.NotNull(s.Button(5));
        Assert.True(s.bullets.gunAnim.anim.GetBool("reloads"));
        Assert.True(Played("barrelSpinLong"));
    }

    /// <summary>
    /// With the default 8 bullets, emptying the first chamber leaves 2 for the reload. Only buttons
    /// 0 and 1 come back, and the bullet count text reads "2".
    /// </summary>
    [Fact]
    public void ReloadTakesWhatIsLeftAndWithoutAutoReloadTheGunShowsEmpty()
    {
        StageScene s = Stage();
        for (int i = 0; i < 6; i++) s.bullets.fireBullet(6);
        s.bullets.destroyStragglerButtons();
        Host.Frame();
        s.bulletTime.stopBulletTime();
        Host.RunFor(1f);
        Assert.Equal(2, s.bullets.bulletsInChamber);
        Assert.NotNull(s.Button(1));
        Assert.Null(s.Button(2));
        Assert.Equal("2", s.level.bulletCount.text);

        // Firing the last two rounds and turning the barrel finds no bullet left, so currentBullet
        // reads "empty" instead of starting another reload.
        s.bullets.fireBullet(6);
        s.bullets.fireBullet(6);
        s.bullets.rotateBarrel();
        Host.RunFor(1f);
        Assert.Equal("empty", s.bullets.currentBullet);
    }

    /// <summary>
    /// A bullet hit scores 50, destroys the bullet, spawns two shot effects, detaches the tin from
    /// its parent and sets the tin's velocity to (0, 1, 2). At a slowed bullet speed of 0.1, the
    /// same hit sets a velocity 1.8 times as large.
    /// </summary>
    [Fact]
    public void HittingATinScoresPushesAndFreesIt()
    {
        StageScene s = Stage();
        GameObject tin = s.tins[0];
        // The tin is given a parent first, so the fact can see that the hit clears it.
        tin.transform.parent = Obj("shelf").transform;
        GameObject bullet = Body("bullet", tin.transform.position, "bulletStandard", 0.05f);
        Hit(tin, bullet);
        Host.Frame();
        Assert.Equal(50, s.score.overallScore);
        // The == operator here is Unity's, so a destroyed GameObject compares equal to null even
        // though the C# reference is still held.
        Assert.True(bullet == null);
        Assert.Equal(2, Count("shotEffect(Clone)"));
        Assert.Null(tin.transform.parent);
        Vector3 normalPush = tin.GetComponent<Rigidbody>().velocity;
        Assert.Equal(new Vector3(0, 1, 2), normalPush);

        // Slow motion pushes harder.
        GameObject other = s.tins[1];
        // The velocity is checked right after Hit, with no frame in between, so the push is
        // applied during the collision call itself.
        s.bulletTime.BulSpeedCurrent = 0.1f;
        Hit(other, Body("bullet", other.transform.position, "bulletStandard", 0.05f));
        Assert.Equal(normalPush * 1.8f, other.GetComponent<Rigidbody>().velocity);
    }

    /// <summary>
    /// The same scoring rules are run against a normal tin and then against a heavy target.
    /// </summary>
    [Fact]
    public void OnlyTheFirstHitScoresUntilAStaticContactAndNeverAfterTheGround()
    {
        StageScene s = Stage();
        var tin = s.tins[0].GetComponent<targetCollision>();
        ScoresByTheRules(s, tin.gameObject, tin.resetTin);
        // The heavy target keeps the same rules.
        targetCollisionHeavy heavy = Heavy(s);
        ScoresByTheRules(s, heavy.gameObject, heavy.resetTin);
    }

    /// <summary>
    /// Checks one round of the scoring rules. Starting from score s: two bullets in a row give only
    /// s+50; a contact tagged "static" re-arms the target, so the next bullet gives s+100; after a
    /// contact tagged "ground", even a later static contact does not re-arm it, so s+100 stays.
    /// Finally reset(true) stops the body and re-arms it, so one more bullet gives s+150.
    /// </summary>
    static void ScoresByTheRules(StageScene s, GameObject target, Action<bool> reset)
    {
        int score = s.score.overallScore;
        Hit(target, Body("b1", Vector3.zero, "bulletExploding"));
        Hit(target, Body("b2", Vector3.zero, "bulletTwister"));
        Assert.Equal(score + 50, s.score.overallScore);
        Hit(target, Obj("shelf", tag: "static"));
        Hit(target, Body("b3", Vector3.zero, "bulletStandard"));
        Assert.Equal(score + 100, s.score.overallScore);
        Hit(target, Obj("floor", tag: "ground"));
        Hit(target, Obj("shelf2", tag: "static"));
        Hit(target, Body("b4", Vector3.zero, "bulletStandard"));
        Assert.Equal(score + 100, s.score.overallScore);
        // A new round starts at rest and scores again.
        reset(true);
        Assert.Equal(Vector3.zero, target.GetComponent<Rigidbody>().velocity);
        Hit(target, Body("b5", Vector3.zero, "bulletStandard"));
        Assert.Equal(score + 150, s.score.overallScore);
    }

    /// <summary>
    /// Builds a targetCollisionHeavy tagged "tin" behind the tins. The component is added while the
    /// object is inactive, so Unity runs its Awake and OnEnable only on SetActive(true), after the
    /// rigidbody, the effect prefabs and the caller's setup are in place.
    /// </summary>
    static targetCollisionHeavy Heavy(StageScene s, Action<targetCollisionHeavy> setup = null)
    {
        GameObject heavy = Body("heavy", new Vector3(0, 1, 9.15f), "tin");
        heavy.SetActive(false);
        var h = heavy.AddComponent<targetCollisionHeavy>();
        h.tinRigidBody = heavy.GetComponent<Rigidbody>();
        // The chained assignment gives all four effect fields the scene's single effect prefab.
        h.shotPrefab = h.smokePrefab = h.explosionPrefab = h.ninjaSmokePrefab = s.effectPrefab;
        setup?.Invoke(h);
        heavy.SetActive(true);
        return h;
    }

    /// <summary>
    /// Rounds of split and exploding hits in slow motion, each after a reset: every one scores,
    /// blows the target and pushes its neighbour the same.
    /// </summary>
    static void BlastRounds(StageScene s, GameObject target, Action<bool> reset)
    {
        Rigidbody near = s.tins[0].GetComponent<Rigidbody>();
        // Every round runs at a bullet speed of 0.5, so any slow-motion multiplier applies equally
        // to split and exploding hits.
        s.bulletTime.BulSpeedCurrent = 0.5f;
        var pushes = new List<float>();
        foreach (string tag in new[] { "bulletSplit", "bulletSplit", "bulletExploding", "bulletExploding" })
        {
            // Resetting the target and stopping the neighbour before each hit makes every push
            // start from rest, so the recorded speeds can be compared.
            reset(true);
            near.velocity = Vector3.zero;
            int score = s.score.overallScore;
            Hit(target, Body(tag, target.transform.position, tag, 0.05f));
            Assert.False(target.activeSelf);
            Assert.Equal(score + 50, s.score.overallScore);
            pushes.Add(near.velocity.magnitude);
        }
        // Every push must match the first to three decimal places, so the two split hits and the
        // two exploding hits push the neighbour equally.
        Assert.All(pushes, p => Assert.Equal(pushes[0], p, 3));
    }

    /// <summary>
    /// On hitting a tin, a strongman bullet survives while strongmanKillBullet is false and is
    /// destroyed once it is true. A boomer bullet survives both times. A ninja bullet with
    /// ninjaKillBullet set survives the first frame but is gone within the next four.
    /// </summary>
    [Fact]
    public void StrongmanBoomerAndNinjaBulletsSurviveByTheirRules()
    {
        StageScene s = Stage();
        GameObject tin = s.tins[0];
        s.characters.strongmanKillBullet = false;
        GameObject strong = Body("strong", Vector3.zero, "bulletStrongman");
        GameObject boomer = Body("boomer", Vector3.zero, "bulletBoomer");
        s.characters.ninjaKillBullet = true;
        GameObject ninja = Body("ninja", Vector3.zero, "bulletNinja");
        Hit(tin, strong);
        Hit(tin, boomer);
        Hit(tin, ninja);
        Host.Frame();
        // These are Unity null checks, so true here means all three bullets still exist after one
        // frame.
        Assert.True(strong != null && boomer != null && ninja != null);
        Host.Frames(4);
        Assert.True(ninja == null);
        s.characters.strongmanKillBullet = true;
        Hit(tin, strong);
        Host.Frame();
        Assert.True(strong == null && boomer != null);
    }

    /// <summary>
    /// A tin set up as explosive is hidden when hit, uses up the level's single explosive count,
    /// pushes the tins on either side away along x and shakes the camera. resetTin(true) later
    /// restores its position, name and active state.
    /// </summary>
    [Fact]
    public void AnExplosiveTargetBlowsAndResetTinRestoresIt()
    {
        // The explosive settings go in through setup so the tin starts the level with them, and
        // explodeTinNum 1 makes the count reach 0 after one blast.
        StageScene s = Stage(setup: st =>
        {
            var t = st.tins[1].GetComponent<targetCollision>();
            t.explosive = true;
            t.explosivePower = 10;
            t.explosiveRadius = 2;
            t.CanExplodeRadius = 1.2f;
            st.level.explodeTinNum = 1;
        });
        GameObject tin = s.tins[1];
        Vector3 rest = tin.transform.position;
        Transform cam = s.shake.targetCamera.transform;
        Vector3 camRest = cam.localPosition;
        Hit(tin, Body("bullet", rest, "bulletStandard", 0.05f));
        Assert.False(tin.activeSelf);
        Assert.Equal(0, s.level.explodeTinsRemaining);
        // Tin 0 moves to negative x and tin 2 to positive x, so the blast pushes away from tin 1,
        // which sits between them.
        Assert.True(s.tins[0].GetComponent<Rigidbody>().velocity.x < 0);
        Assert.True(s.tins[2].GetComponent<Rigidbody>().velocity.x > 0);
        Host.Frames(3);
        Assert.NotEqual(camRest, cam.localPosition);

        // The tin is moved and renamed "tincanFallen" before the resets, to check what each one
        // restores.
        tin.transform.position = Vector3.zero;
        tin.name = "tincanFallen";
        // resetTin(false) leaves the tin hidden. Only resetTin(true) shows it again, back at its
        // starting position and renamed "tincan".
        tin.GetComponent<targetCollision>().resetTin(false);
        Assert.False(tin.activeSelf);
        tin.GetComponent<targetCollision>().resetTin(true);
        Assert.True(tin.activeSelf);
        Assert.Equal(rest, tin.transform.position);
        Assert.Equal("tincan", tin.name);
        BlastRounds(s, tin, tin.GetComponent<targetCollision>().resetTin);
        // The heavy target gets the same explosive values in its setup, before activation, so both
        // targets face identical blast rounds.
        targetCollisionHeavy heavy = Heavy(s, h => { h.explosive = true; h.explosivePower = 10; h.explosiveRadius = 2; h.CanExplodeRadius = 1.2f; });
        BlastRounds(s, heavy.gameObject, heavy.resetTin);
    }

    /// <summary>
    /// A loose tinCollision tin destroys the bullet, takes a velocity of (0, 1, 1) and plays a hit
    /// sound. Touching the ground plays the ground sound.
    /// </summary>
    [Fact]
    public void TinCollisionPushesAndSoundsTheTin()
    {
        StageScene s = Stage();
        GameObject tin = Body("looseTin", new Vector3(5, 1, 9), "tin");
        tin.AddComponent<AudioSource>();
        var t = tin.AddComponent<tinCollision>();
        t.bCharacters = s.characters;
        t.shotPrefab = t.smokePrefab = s.effectPrefab;
        // All three hit clips share one name, so Played("tinhit") holds whichever clip is picked.
        t.tinhit1 = t.tinhit2 = t.tinhit3 = StageScene.Clip("tinhit");
        t.groundhit = StageScene.Clip("groundhit");
        GameObject bullet = Body("bullet", Vector3.zero, "bulletStandard");
        Hit(tin, bullet);
        Host.Frame();
        Assert.True(bullet == null);
        Assert.Equal(new Vector3(0, 1, 1), tin.GetComponent<Rigidbody>().velocity);
        Assert.True(Played("tinhit"));
        Hit(tin, Obj("floor", tag: "ground"));
        Assert.True(Played("groundhit"));
    }

    /// <summary>
    /// The shown score climbs by 2 each frame and falls by 5. From 0 to 100 that takes 50 frames:
    /// "2" after the first and "100" after the fiftieth. The completion sound plays on the frame
    /// after the target is reached.
    /// </summary>
    [Fact]
    public void TheShownScoreClimbsTwoAFrameAndFallsFive()
    {
        StageScene s = Stage();
        s.score.addScore(100);
        Host.Frame();
        Assert.Equal("2", s.score.scoreText.text);
        Host.Frames(49);
        Assert.Equal("100", s.score.scoreText.text);
        Assert.False(Played("scoreComplete"));
        Host.Frame();
        Assert.True(Played("scoreComplete"));
        // Falling from 100 to 50 shows "95" after one frame and reaches 50 after ten. The extra
        // frames check that it stops there.
        s.score.deductScore(50);
        Host.Frame();
        Assert.Equal("95", s.score.scoreText.text);
        Host.Frames(20);
        Assert.Equal("50", s.score.scoreText.text);
        // Only one "scoreComplete" is recorded overall, so reaching the lower target does not play
        // it again.
        Assert.Single(Host.clipsPlayed, c => c.name == "scoreComplete");
    }

    /// <summary>
    /// The first landing of a tin lowers the remaining count, adds 250 points and renames the tin
    /// "tincanFallen". A second landing of the same tin does not count. The level ends only once
    /// the last tin is down and no tin is still moving.
    /// </summary>
    [Fact]
    public void TinsDownAreCountedOnceAndTheLastEndsTheLevel()
    {
        StageScene s = Stage();
        s.Land(s.tins[0]);
        Assert.Equal(2, s.level.tinsRemaining);
        Assert.Equal("2", s.level.tinText.text);
        Assert.Equal(250, s.score.overallScore);
        Assert.Equal("tincanFallen", s.tins[0].name);
        s.Land(s.tins[0]);
        Assert.Equal(2, s.level.tinsRemaining);
        s.tins[2].GetComponent<Rigidbody>().velocity = Vector3.one;
        s.Land(s.tins[1]);
        // The third tin is sent to the detector directly, while it still has a velocity of one
        // along each axis.
        s.detector.gameObject.SendMessage("OnTriggerEnter", s.tins[2].GetComponent<Collider>());
        Host.Frames(10);
        // All tins are down, but after ten frames the level has still not ended because tin 2 is
        // moving. Stopping it ends the level on the next frame.
        Assert.False(s.level.levelEnded);
        s.tins[2].GetComponent<Rigidbody>().velocity = Vector3.zero;
        Host.Frame();
        Assert.True(s.level.levelEnded);
    }

    /// <summary>
    /// tinGravitySwitch turns gravity on for tins and sauce leaving its zone, but not for static
    /// bodies. mouthSensor removes a tin, and fails the level if dontLoseTins is set. The tin
    /// counter may go negative while its text stays at "0".
    /// </summary>
    [Fact]
    public void TinCountsNeverShowBelowZeroAndOtherTriggersKeepTheirRules()
    {
        StageScene s = Stage();
        var gravity = Obj("shelfZone").AddComponent<tinGravitySwitch>();
        GameObject sauce = Body("sauce", Vector3.zero, "sauce");
        GameObject rock = Body("rock", Vector3.zero, "static");
        gravity.SendMessage("OnTriggerExit", s.tins[2].GetComponent<Collider>());
        gravity.SendMessage("OnTriggerExit", sauce.GetComponent<Collider>());
        gravity.SendMessage("OnTriggerExit", rock.GetComponent<Collider>());
        Assert.True(s.tins[2].GetComponent<Rigidbody>().useGravity && sauce.GetComponent<Rigidbody>().useGravity);
        Assert.False(rock.GetComponent<Rigidbody>().useGravity);

        var mouth = Obj("mouth").AddComponent<mouthSensor>();
        mouth.lManager = s.level;
        mouth.SendMessage("OnTriggerEnter", s.tins[2].GetComponent<Collider>());
        Host.Frame();
        // The mouth destroys the tin without ending the level, because dontLoseTins is still off
        // at this point.
        Assert.True(s.tins[2] == null);
        Assert.False(s.level.levelEnded);
        s.level.dontLoseTins = true;
        mouth.SendMessage("OnTriggerEnter", s.tins[1].GetComponent<Collider>());
        Assert.Equal("failed", s.level.starRating);

        // Starting from 0, one more tin down makes the counter -1, but the text stays at "0".
        s.level.tinsRemaining = 0;
        s.detector.gameObject.SendMessage("OnTriggerEnter", s.tins[0].GetComponent<Collider>());
        Assert.Equal(-1, s.level.tinsRemaining);
        Assert.Equal("0", s.level.tinText.text);

        GameObject exit = Obj("exitCube");
        // The component is added while the object is inactive, so its start-up code runs on
        // activation.
        exit.SetActive(false);
        exit.AddComponent<tinDetectorExit>();
        exit.SetActive(true);
        GameObject can = Body("tincan", Vector3.zero, "tin");
        // Two exits of the same can lower the count only once, from -1 to -2, because the first
        // exit renames it "tincanFallen". The score of 500 is 250 from the detector entry above
        // plus 250 from this exit.
        exit.SendMessage("OnTriggerExit", can.GetComponent<Collider>());
        exit.SendMessage("OnTriggerExit", can.GetComponent<Collider>());
        Assert.Equal(-2, s.level.tinsRemaining);
        Assert.Equal("tincanFallen", can.name);
        Assert.Equal(500, s.score.overallScore);
    }

    /// <summary>
    /// Sauce entering the lost zone changes nothing. A tin marks lostTins and saves "failed" as the
    /// star rating of stage 1 level 1.
    /// </summary>
    [Fact]
    public void ALostTinFailsTheLevel()
    {
        StageScene s = Stage();
        GameObject lost = Obj("lostZone");
        lost.AddComponent<tinLost>();
        lost.SendMessage("OnTriggerEnter", Body("sauce", Vector3.zero, "sauce").GetComponent<Collider>());
        Assert.False(s.level.levelEnded);
        lost.SendMessage("OnTriggerEnter", s.tins[0].GetComponent<Collider>());
        Assert.True(s.level.lostTins);
        Assert.Equal("failed", PlayerPrefs.GetString("stage1_1star"));
    }

    /// <summary>
    /// A bullet entering a tin's mid-air trigger adds a 250 bonus and cheers, but only while few
    /// colliders are nearby and the tin has not yet touched the ground. A split bullet counts too.
    /// </summary>
    [Fact]
    public void AMidAirShotScoresBonusUntilTheTinTouchesGround()
    {
        StageScene s = Stage();
        GameObject tin = s.tins[0];
        var air = tin.AddComponent<midAirTrigger>();
        GameObject bullet = Body("bullet", tin.transform.position, "bulletStandard", 0.05f);
        air.SendMessage("OnTriggerEnter", bullet.GetComponent<Collider>());
        Assert.Equal(250, s.score.overallScore);
        Assert.True(Played("cheers"));

        // Crowded: more than three colliders around is no mid-air shot.
        Body("c1", tin.transform.position, "static");
        Body("c2", tin.transform.position, "static");
        air.SendMessage("OnTriggerEnter", bullet.GetComponent<Collider>());
        Assert.Equal(250, s.score.overallScore);

        GameObject tin2 = s.tins[2];
        var air2 = tin2.AddComponent<midAirTrigger>();
        GameObject split = Body("split", tin2.transform.position, "bulletSplit", 0.05f);
        // A split pair, with bulletSplit and bulletSplit2 both present, is expected to earn the
        // bonus, raising the score from 250 to 500.
        Body("split2", tin2.transform.position, "bulletSplit2", 0.05f);
        air2.SendMessage("OnTriggerEnter", split.GetComponent<Collider>());
        Assert.Equal(500, s.score.overallScore);
        // A contact tagged "targetGround" on the trigger's own object disarms it, so the same
        // split bullet afterwards adds nothing.
        air2.gameObject.SendMessage("OnTriggerEnter", Body("g", new Vector3(50, 0, 0), "targetGround").GetComponent<Collider>());
        air2.SendMessage("OnTriggerEnter", split.GetComponent<Collider>());
        Assert.Equal(500, s.score.overallScore);
    }

    /// <summary>
    /// The countdown is formatted as minutes:seconds.tenths. When it runs out while an item is
    /// still moving, the gameplay GUI fades, the clock counts up instead, and the level waits. Once
    /// everything has stopped, the level ends and finalTime is fixed.
    /// </summary>
    [Fact]
    public void TheCountdownShowsMinutesThenChecksStoppedItemsAndCountsUp()
    {
        // Two frames are added to 75.3, so the value shown after the scene starts is exactly 75.3
        // s, which is 1 minute and 15.3 seconds: "1:15.3".
        StageScene s = Stage(setup: st => st.timer.countDownFrom = 75.3f + 2 * Host.frameTime);
        Assert.Equal("1:15.3", s.timer.timerText.text);
        // With 0.01 s left and tin 0 still moving, one frame ends the countdown.
        s.timer.countDownFrom = 0.01f;
        s.tins[0].GetComponent<Rigidbody>().velocity = Vector3.one;
        Host.Frame();
        Assert.False(s.timer.countDown);
        Host.Frames(60);
        Assert.True(s.menu.gameplayGUI.alpha < 0.5f);
        Assert.False(s.level.levelEnded);
        // Over those 60 frames the upward count reaches "0:01.0", with the level still open
        // because the tin is moving.
        Assert.Equal("0:01.0", s.timer.timerText.text);
        s.tins[0].GetComponent<Rigidbody>().velocity = Vector3.zero;
        Host.Frames(2);
        Assert.True(s.level.levelEnded);
        // finalTime matches currentTime at the end and stays the same over 30 more frames.
        string final = s.timer.finalTime;
        Assert.Equal(s.timer.currentTime, final);
        Host.Frames(30);
        Assert.Equal(final, s.timer.finalTime);
    }

    /// <summary>
    /// On a limited-bullet level, ending keeps the GUI fully visible while the chamber rounds are
    /// counted out. Three remain after 2.5 s and none after 7.5 s, and the level-complete animation
    /// follows 1.5 s later.
    /// </summary>
    [Fact]
    public void OnLimitedBulletLevelsLeftoverRoundsAreCountedOutBeforeTheFade()
    {
        StageScene s = Stage(setup: st => st.level.LimitedBullets = true);
        s.level.endLevel(1);
        Host.Frame();
        Host.RunFor(2.5f);
        Assert.Equal(3, s.bullets.bulletsInChamber);
        Assert.Equal(1f, s.menu.gameplayGUI.alpha);
        Host.RunFor(5f);
        Assert.Equal(0, s.bullets.bulletsInChamber);
        Host.RunFor(1.5f);
        Assert.True(s.menuGUI.GetComponent<Animator>().GetBool("levelComplete"));
    }

    /// <summary>
    /// A score of 800 rates silver. The second endLevel call does not change that. The rating is
    /// saved under both key forms, level 2 is unlocked, the clock stops, and 1.5 s later the menu
    /// shows level complete with starRating 2 and the next-level button.
    /// </summary>
    [Fact]
    public void EndingALevelRatesSavesUnlocksAndShowsTheRating()
    {
        StageScene s = Stage();
        s.score.overallScore = 800;
        s.level.endLevel(1);
        s.level.endLevel(0);
        Assert.Equal("silver", s.level.starRating);
        Assert.Equal("silver", PlayerPrefs.GetString("stage1_1star"));
        Assert.Equal("silver", PlayerPrefs.GetString("level1StarRating1"));
        Assert.Equal(1, PlayerPrefs.GetInt("stage1_2"));
        Assert.False(s.timer.startTimer);
        Host.RunFor(1.5f);
        Animator menu = s.menuGUI.GetComponent<Animator>();
        Assert.True(menu.GetBool("levelComplete"));
        Assert.Equal(2, menu.GetInteger("starRating"));
        Assert.True(s.nextLevelButton.activeSelf);
    }

    /// <summary>
    /// Builds a fresh scene for the given level key, sets the score, ends the level and returns its
    /// rating. PlayerPrefs is not cleared, so each call sees the ratings saved by earlier calls.
    /// </summary>
    static string Rate(int score, string level = "stage1_1", System.Action<StageScene> setup = null)
    {
        Host.Reset();
        StageScene s = Stage(level, setup);
        s.score.overallScore = score;
        s.level.endLevel(1);
        return s.level.starRating;
    }

    [Fact]
    public void RatingBandsAndLossesFollowTheScoreLevels()
    {
        // The bands are: below 300 none, 300 bronze, up to 1099 silver, and from 1100 gold.
        Assert.Equal("none", Rate(299));
        Assert.Equal("bronze", Rate(300));
        Assert.Equal("silver", Rate(1099));
        Assert.Equal("gold", Rate(1100));
        // A worse result never replaces the saved gold.
        Assert.Equal("none", Rate(0));
        Assert.Equal("gold", PlayerPrefs.GetString("stage1_1star"));

        PlayerPrefs.DeleteAll();
        // KillAllTins fails the level even at 2000 points. It saves "failed" and leaves stage1_2
        // locked, with GetInt returning its default of 0.
        Assert.Equal("failed", Rate(2000, setup: st => st.level.KillAllTins = true));
        Assert.Equal("failed", PlayerPrefs.GetString("stage1_1star"));
        Assert.Equal(0, PlayerPrefs.GetInt("stage1_2"));
        Host.RunFor(1.5f);
        Assert.True(GameObject.Find("menuGUI").GetComponent<Animator>().GetBool("levelFailed"));
        // StageScene.current refers to the scene built by the last Rate call.
        Assert.False(StageScene.current.nextLevelButton.activeSelf);
        Assert.Equal("failed", Rate(2000, setup: st => st.level.jackIsDead = true));
    }

    /// <summary>
    /// With levels 1 to 11 saved as silver, a gold on level 12 unlocks stage 2. It also sets the
    /// stage's bronze and silver Ultimate flags but not gold, since the other levels are only
    /// silver. GetString returns an empty string for a key that was never set.
    /// </summary>
    [Fact]
    public void LevelTwelveOpensTheNextStageAndAWholeStageEarnsItsTier()
    {
        for (int level = 1; level <= 11; level++) PlayerPrefs.SetString("stage1_" + level + "star", "silver");
        Assert.Equal("gold", Rate(1100, "stage1_12"));
        Assert.Equal(1, PlayerPrefs.GetInt("stage2_1"));
        Assert.Equal("yes", PlayerPrefs.GetString("stage1bronzeUltimate"));
        Assert.Equal("yes", PlayerPrefs.GetString("stage1silverUltimate"));
        Assert.Equal(string.Empty, PlayerPrefs.GetString("stage1goldUltimate"));
    }

    /// <summary>
    /// Builds a strength meter whose findStrengthValue animator is parked at the given normalized
    /// time of the "meter" state. It is wired to the sound manager, and a strongman animator is
    /// created at the hierarchy path under bullet5 that the meter looks for.
    /// </summary>
    static (findStrength, Animator) Meter(StageScene s, float reading)
    {
        GameObject m = Obj("meter");
        var value = m.AddComponent<findStrengthValue>();
        value.Anim = m.AddComponent<Animator>();
        value.Anim.Play("meter", 0, reading);
        var f = m.AddComponent<findStrength>();
        f.ArrowClip = value;
        f.sMananger = s.sound;
        Animator strongman = Path3("bullet5/bulletStrong/dev-bulletCharacter/bulletOnly_broadGeorge").AddComponent<Animator>();
        Host.Frame();
        // The reading is set again after the frame, so getStrength works from the requested
        // position instead of wherever that frame left the animator.
        value.Anim.Play("meter", 0, reading);
        return (f, strongman);
    }

    /// <summary>
    /// At reading 1.55 the meter sets the strongman forces to 4.5, 4.5 and 3. The bullet survives,
    /// the jackpot and cheers sounds play, the strongman animates and the meter animator stops. At
    /// reading 0.10 there is no force, the bullet dies and no sound plays.
    /// </summary>
    [Fact]
    public void TheStrongmanMeterSetsForceAndSurvival()
    {
        StageScene s = Stage();
        var (meter, strongman) = Meter(s, 1.55f);
        meter.getStrength();
        Assert.Equal(4.5f, s.characters.bulletForceStrongman, 4);
        Assert.Equal(4.5f, s.characters.backwardForceStrongman, 4);
        Assert.Equal(3f, s.characters.upwardForceStrongman, 4);
        Assert.False(s.characters.strongmanKillBullet);
        Assert.True(Played("jackpot") && Played("cheers"));
        Assert.True(strongman.GetBool("strongAnimate"));
        Assert.False(meter.ArrowClip.Anim.enabled);

        Host.clipsPlayed.Clear();
        meter.ArrowClip.Anim.Play("meter", 0, 0.10f);
        meter.getStrength();
        Assert.Equal(0f, s.characters.bulletForceStrongman);
        Assert.True(s.characters.strongmanKillBullet);
        Assert.Empty(Host.clipsPlayed);
    }

    /// <summary>
    /// Strength returns upwardForceStrongman divided by 2. The readings show that 0.53 is the
    /// inclusive lower edge of the 1.5 band: 0.529 and 0.58 both fall into 0.8, 0.15 gives 0 with
    /// booing, and 0.99 gives 0.1.
    /// </summary>
    [Fact]
    public void StrongmanMeterBandsTurnAtTheirEdges()
    {
        StageScene s = Stage();
        var (meter, _) = Meter(s, 0.53f);
        float Strength(float reading)
        {
            meter.ArrowClip.Anim.Play("meter", 0, reading);
            meter.getStrength();
            return s.characters.upwardForceStrongman / 2;
        }
        Assert.Equal(0.8f, Strength(0.529f), 4);
        Assert.Equal(1.5f, Strength(0.53f), 4);
        Assert.Equal(0.8f, Strength(0.58f), 4);
        Host.clipsPlayed.Clear();
        Assert.Equal(0f, Strength(0.15f), 4);
        Assert.True(Played("booing"));
        Assert.Equal(0.1f, Strength(0.99f), 4);
    }

    /// <summary>
    /// At reading 0.40 with radiusMultiplier 2, the blast gets power 1.5, upwards 1.5 and radius 3,
    /// which is twice the power. Afterwards a stickCollisionExplosive fuse starts at zero power,
    /// lights one flame per ring collider crossed, destroys the crossed ring, ignores the handle,
    /// and sets radius 0.2, power 20 and upwards 0.6.
    /// </summary>
    [Fact]
    public void TheExplodingMeterAndTheFuseSetTheBlast()
    {
        StageScene s = Stage();
        GameObject m = Obj("explodeMeter");
        var value = m.AddComponent<findStrengthValue>();
        value.Anim = m.AddComponent<Animator>();
        var f = m.AddComponent<findStrengthExplode>();
        f.ArrowClip = value;
        f.sMananger = s.sound;
        f.radiusMultiplier = 2;
        Host.Frame();
        value.Anim.Play("meter", 0, 0.40f);
        f.getStrength();
        Assert.Equal(3f, s.characters.explodeRadius, 4);
        Assert.Equal(1.5f, s.characters.explodePower, 4);
        Assert.Equal(1.5f, s.characters.explodeUpwards, 4);
        Assert.True(Played("dabomb") && Played("cheers"));

        GameObject fuseObject = Obj("fuse");
        var fuse = fuseObject.AddComponent<stickCollisionExplosive>();
        foreach (int i in Enumerable.Range(1, 10))
        {
            GameObject flame = Obj("flame" + i);
            flame.SetActive(false);
            // Fills the public fields flame1 to flame10 by reflection, each with an inactive
            // object, so the lit flames can be told apart.
            typeof(stickCollisionExplosive).GetField("flame" + i).SetValue(fuse, flame);
        }
        Host.Frame();
        Assert.Equal(0f, s.characters.explodePower);
        Collider2D first = Ring("collider01");
        fuse.OnTriggerEnter2D(first);
        fuse.OnTriggerEnter2D(Ring("collider02"));
        fuse.OnTriggerEnter2D(Ring("handle"));
        Host.Frame();
        // Two ring colliders light flame1 and flame2. The handle does not light flame3.
        Assert.True(fuse.flame1.activeSelf && fuse.flame2.activeSelf && !fuse.flame3.activeSelf);
        Assert.True(first == null);
        Assert.Equal(0.2f, s.characters.explodeRadius, 4);
        Assert.Equal(20f, s.characters.explodePower, 4);
        Assert.Equal(0.6f, s.characters.explodeUpwards, 4);
    }

    /// <summary>
    /// Each ring crossed forwards on a twister stick adds 0.25 spin, and crossing back takes it
    /// away. At 0.5 spin, the side force is half the spin, the upward force a quarter, and the spin
    /// force -50. The outer rings from 05 to 09, with a step back, reach 1.5.
    /// </summary>
    [Fact]
    public void TwisterRingsAddSpinOneWayAndTakeItBackTheOther()
    {
        StageScene s = Stage();
        GameObject stick = Obj("stick");
        stick.AddComponent<AudioSource>();
        var spin = stick.AddComponent<stickCollision>();
        spin.spinOverlay = Obj("overlay").transform;
        spin.sManager = s.sound;
        spin.spinUp1 = StageScene.Clip("spinUp");
        Host.Frame();
        spin.OnTriggerEnter2D(Ring("collider01"));
        spin.OnTriggerEnter2D(Ring("collider02"));
        Assert.Equal(0.5f, spin.spinSpeed);
        Assert.Equal(0.25f, s.characters.sideForceTwister);
        Assert.Equal(0.125f, s.characters.upwardForceTwister);
        Assert.Equal(-50f, s.characters.spinForceTwister);
        Assert.True(Played("spinUp"));
        spin.OnTriggerEnter2D(Ring("collider02"));
        spin.OnTriggerEnter2D(Ring("collider01"));
        Assert.Equal(0f, spin.spinSpeed);
        Assert.Equal(0f, s.characters.sideForceTwister);
        // The outer ring turns back from 09 to 08, and a step back still lifts the bullet.
        foreach (int c in new[] { 5, 6, 7, 8, 9, 8 }) spin.OnTriggerEnter2D(Ring("collider0" + c));
        Assert.Equal(1.5f, spin.spinSpeed);
        foreach (int c in new[] { 1, 2, 1 }) spin.OnTriggerEnter2D(Ring("collider0" + c));
        Assert.Equal(0.375f, s.characters.upwardForceTwister);
    }

    /// <summary>
    /// Thirteen ring exits cycling through colliders 01 to 04 bring a ninja stick to spin 6. Above
    /// five, a hit sets the ninja's vertical02 animation and a 0.08 by 0.48 box, and keeps the
    /// bullet. At exactly five, it sets vertical01 with a 0.28 high box and the bullet dies.
    /// </summary>
    [Fact]
    public void NinjaSpinAboveFiveTurnsTheNinjaVerticalAndKeepsTheBullet()
    {
        StageScene s = Stage();
        GameObject stick = Obj("ninjaStick");
        stick.AddComponent<AudioSource>();
        var ninja = stick.AddComponent<stickCollisionNinja>();
        ninja.spinOverlay = Obj("overlay").transform;
        ninja.sManager = s.sound;
        Host.Frame();
        // i % 4 + 1 runs 1, 2, 3, 4, 1, … so each exit steps forward one ring.
        for (int i = 0; i < 13; i++) ninja.SendMessage("OnTriggerExit2D", Ring("collider0" + (i % 4 + 1)));
        Assert.Equal(6f, ninja.spinSpeed);
        // With bulletsFired at 1, the hit is expected to act on the ninja built under bullet0.
        s.bullets.bulletsFired = 1;
        BoxCollider box = Path3("bullet0/bulletNinja/ninjaCharacter").AddComponent<BoxCollider>();
        var child = new GameObject("bulletOnly_shinobean");
        child.transform.parent = box.transform;
        Animator anim = child.AddComponent<Animator>();
        ninja.SendMessage("OnTriggerEnter2D", Ring("hit"));
        Assert.True(anim.GetBool("vertical02"));
        Assert.Equal(0.08f, box.size.x);
        Assert.Equal(0.48f, box.size.y);
        Assert.False(s.characters.ninjaKillBullet);
        Assert.True(Played("wutah"));
        // Two steps back to exactly five is the slower band, and the bullet dies.
        foreach (int c in new[] { 4, 3 }) ninja.SendMessage("OnTriggerExit2D", Ring("collider0" + c));
        ninja.SendMessage("OnTriggerEnter2D", Ring("hit"));
        Assert.Equal(5f, ninja.spinSpeed);
        Assert.True(anim.GetBool("vertical01"));
        Assert.Equal(0.28f, box.size.y);
        Assert.True(s.characters.ninjaKillBullet);
    }

    /// <summary>
    /// Builds an inactive component of type T and puts the effect prefab into every public
    /// Transform field before activation, so walls and ground have effects to spawn.
    /// </summary>
    static T Wall<T>(StageScene s, string name) where T : MonoBehaviour, new()
    {
        return Inactive<T>(name, wall =>
        {
            foreach (var f in typeof(T).GetFields().Where(f => f.FieldType == typeof(Transform))) f.SetValue(wall, s.effectPrefab);
        });
    }

    /// <summary>
    /// Delivers a collision from the bullet at the given point, with an upward normal, by sending
    /// OnCollisionEnter to the wall's object.
    /// </summary>
    static void Strike(Component wall, GameObject bullet, Vector3 point)
    {
        wall.SendMessage("OnCollisionEnter", new Collision(bullet, point, Vector3.up));
    }

    /// <summary>
    /// The ground destroys a split bullet and spawns two effects. An exploding bullet landing at x
    /// 5 pushes a nearby tin, five times as hard at bullet speed 0.5 as at base speed, and shakes
    /// the camera. An exploding tin hitting the ground is hidden.
    /// </summary>
    [Fact]
    public void GroundTakesBulletsAndExplodingOnesBlastHarderInSlowMotion()
    {
        StageScene s = Stage();
        var ground = Wall<groundCollision>(s, "ground");
        GameObject bullet = Body("bullet", Vector3.zero, "bulletSplit");
        Strike(ground, bullet, Vector3.zero);
        Host.Frame();
        Assert.True(bullet == null);
        Assert.Equal(2, Count("shotEffect(Clone)"));

        GameObject tin = Body("nearTin", new Vector3(0, 0.1f, 0.2f), "tin");
        Strike(ground, Body("boom", new Vector3(5, 0, 0), "bulletExploding"), Vector3.zero);
        float normal = tin.GetComponent<Rigidbody>().velocity.magnitude;
        Assert.True(normal > 0);
        tin.GetComponent<Rigidbody>().velocity = Vector3.zero;
        s.bulletTime.BulSpeedCurrent = 0.5f;
        Strike(ground, Body("boom2", new Vector3(5, 0, 0), "bulletExploding"), Vector3.zero);
        // At BulSpeedCurrent 0.5 the push is five times the base-speed push, and going back to
        // BulSpeedBase gives the base push again, to three decimal places.
        Assert.Equal(normal * 5, tin.GetComponent<Rigidbody>().velocity.magnitude, 3);
        tin.GetComponent<Rigidbody>().velocity = Vector3.zero;
        s.bulletTime.BulSpeedCurrent = s.bulletTime.BulSpeedBase;
        Strike(ground, Body("boom3", new Vector3(5, 0, 0), "bulletExploding"), Vector3.zero);
        Assert.Equal(normal, tin.GetComponent<Rigidbody>().velocity.magnitude, 3);
        Vector3 camRest = s.shake.targetCamera.transform.localPosition;
        Host.Frames(2);
        Assert.NotEqual(camRest, s.shake.targetCamera.transform.localPosition);

        GameObject explodingTin = Body("explodingTin", new Vector3(5, 0, 0), "explodingTin");
        Strike(ground, explodingTin, Vector3.zero);
        Assert.False(explodingTin.activeSelf);
    }

    /// <summary>
    /// The fence destroys a split bullet together with the pair object that Press returned, spares
    /// a ninja while ninjaKillBullet is false and destroys it once it is true. An exploding bullet
    /// pushes a tin in z five times as hard at bullet speed 0.5.
    /// </summary>
    [Fact]
    public void TheFenceTakesSplitBulletsByTheirParentAndNinjasByTheirFlag()
    {
        StageScene s = Stage();
        var fence = Wall<fenceCollision>(s, "fence");
        Host.Frame();
        GameObject pair = s.Press(0, 4);
        GameObject split = GameObject.Find("bullet0/bulletSplit");
        // Only the split child is struck, yet both it and its parent pair are expected to be gone
        // after the frame.
        Strike(fence, split, Vector3.zero);
        s.characters.ninjaKillBullet = false;
        GameObject ninja = Body("ninja", Vector3.zero, "bulletNinja");
        Strike(fence, ninja, Vector3.zero);
        Host.Frame();
        Assert.True(pair == null && split == null);
        Assert.True(ninja != null);
        s.characters.ninjaKillBullet = true;
        Strike(fence, ninja, Vector3.zero);
        GameObject tin = Body("nearTin", new Vector3(0, 0, 0.1f), "tin");
        s.bulletTime.BulSpeedCurrent = 0.5f;
        Strike(fence, Body("boom", new Vector3(5, 0, 0), "bulletExploding"), Vector3.zero);
        Host.Frame();
        Assert.True(ninja == null);
        float slow = tin.GetComponent<Rigidbody>().velocity.z;
        tin.GetComponent<Rigidbody>().velocity = Vector3.zero;
        s.bulletTime.BulSpeedCurrent = s.bulletTime.BulSpeedBase;
        Strike(fence, Body("boom2", new Vector3(5, 0, 0), "bulletExploding"), Vector3.zero);
        // The slow-motion push must equal the base push multiplied by 5, to three decimal places.
        Assert.Equal(slow, tin.GetComponent<Rigidbody>().velocity.z * 5, 3);
    }
}
