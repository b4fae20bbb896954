// The host's part of a stage scene: the objects Unity would load for "stage{S}_{L}", wired to the
// game's own scripts as the scene wires them. The example and the tests both build stages here.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class StageScene
{
    public GameObject controller, menuGUI, gun, muzzle, chamber, blocker, bulletPrefab, splitPrefab, buttonPrefab;
    public levelManager level;
    public scoreManager score;
    public soundManager sound;
    public bulletCharacters characters;
    public bulletTime bulletTime;
    public bulletZoom zoom, zoomGun;
    public bulletManager bullets;
    public menuManager menu;
    public menuControlsMain menuControls;
    public timeManager timer;
    public crossHairPosition crossHair;
    public cameraGunShake shake;
    public GameObject[] tins;
    public tinDetector detector;
    public GameObject nextLevelButton;
    public Transform effectPrefab;

    /// <summary>Called at the end of every build, before Awake: the level's inspector values.</summary>
    public static Action<StageScene> configure;
    /// <summary>The stage built last.</summary>
    public static StageScene current;

    /// <summary>Loads the level as the game does and runs a frame so it is built and started.</summary>
    public static StageScene Load(string levelName)
    {
        Host.levelBuilder = Build;
        Application.LoadLevel(levelName);
        Host.Frames(2);
        return current;
    }

    static T Add<T>(GameObject go) where T : Component, new() { return go.AddComponent<T>(); }

    static GameObject Make(string name, Vector3 position, Transform parent = null)
    {
        var go = new GameObject(name);
        go.transform.parent = parent;
        go.transform.position = position;
        return go;
    }

    /// <summary>A tagged body that the host moves itself: no gravity, and a box collider of the given size.</summary>
    public static GameObject Body(string name, Vector3 position, string tag, Vector3 size, Transform parent = null)
    {
        GameObject go = Make(name, position, parent);
        go.tag = tag;
        Add<Rigidbody>(go).useGravity = false;
        Add<BoxCollider>(go).size = size;
        return go;
    }

    static Text Label(string name) { return Add<Text>(Make(name, Vector3.zero)); }

    public static AudioClip Clip(string name) { return new AudioClip(name); }

    /// <summary>The controller's sound manager: noise and music sources, and a clip named after each of its slots.</summary>
    public static soundManager Sound(GameObject controller)
    {
        Add<AudioSource>(controller);
        Add<AudioSource>(controller);
        var sound = Add<soundManager>(controller);
        foreach (var f in typeof(soundManager).GetFields().Where(f => f.FieldType == typeof(AudioClip))) f.SetValue(sound, Clip(f.Name));
        return sound;
    }

    /// <summary>Builds the scene named "stage{S}_{L}" (the level builder the host hands to Application.LoadLevel).</summary>
    public static void Build(string levelName)
    {
        if (!levelName.StartsWith("stage"))
        {
            return;
        }
        string[] numbers = levelName.Replace("stage", string.Empty).Split('_');
        var s = new StageScene();
        current = s;
        s.controller = Make("gameController", Vector3.zero);
        GameObject gc = s.controller;
        s.sound = Sound(gc);
        s.level = Add<levelManager>(gc);
        s.level.stageNumber = int.Parse(numbers[0]);
        s.level.levelNumber = int.Parse(numbers[1]);
        s.level.tinNum = 3;
        s.level.maxBulletsAllowed = 8;
        s.level.tinText = Label("tinText");
        s.level.remainingBulletsText = Label("bulletsText");
        s.level.bulletCount = Label("bulletCount");
        s.score = Add<scoreManager>(gc);
        s.score.scoreText = Label("scoreText");
        s.score.tinText = s.level.tinText;
        s.score.groundHitValue = 250;
        s.score.scoreComplete = Clip("scoreComplete");
        s.characters = Add<bulletCharacters>(gc);
        s.bulletTime = Add<bulletTime>(gc);
        s.bullets = Add<bulletManager>(gc);
        s.menu = Add<menuManager>(gc);
        s.shake = Add<cameraGunShake>(gc);
        s.timer = Add<timeManager>(gc);
        s.menuControls = Add<menuControlsMain>(gc);

        s.menuGUI = Make("menuGUI", Vector3.zero);
        Add<Animator>(s.menuGUI);
        s.menu.gameplayMenu = s.menuGUI.GetComponent<Animator>();
        s.menu.gameplayGUI = Add<CanvasGroup>(Make("gameplayGUI", Vector3.zero));

        // Cameras: the scene's view and the gun's, both zoomed by bullet time.
        GameObject mainCam = Make("Main Camera", new Vector3(0, 1, -1));
        mainCam.tag = "MainCamera";
        Add<Camera>(mainCam);
        s.zoom = Add<bulletZoom>(mainCam);
        GameObject gunCam = Make("gunCamera", new Vector3(0, 1, -1));
        Add<Camera>(gunCam);
        s.zoomGun = Add<bulletZoom>(gunCam);
        s.bulletTime.bManager = s.bullets;
        s.bulletTime.bZoom = s.zoom;
        s.bulletTime.bZoomGun = s.zoomGun;
        s.bulletTime.BulSpeedTarget = 0.1f;
        s.shake.targetCamera = mainCam.GetComponent<Camera>();

        // The gun, its sight and its muzzle.
        s.gun = Make("dev_gun", new Vector3(0, 1, 0));
        s.crossHair = Add<crossHairPosition>(s.gun);
        GameObject sight = Make("movingCenter", new Vector3(0, 1, 3), s.gun.transform);
        Add<Renderer>(sight);
        s.crossHair.movingCenter = sight.transform;
        s.crossHair.movingCrossHair = sight.transform;
        s.crossHair.staticCrossHair = Make("staticCrossHair", new Vector3(0, 1, 2), s.gun.transform).transform;
        s.crossHair.raycastLayer = 1 << 9;
        s.crossHair.redTexture = new Texture("red");
        s.crossHair.normTexture = new Texture("normal");
        GameObject gunModel = Make("gunModel", new Vector3(0, 1, 0));
        var gunAnim = Add<gunAnimController>(gunModel);
        gunAnim.anim = Add<Animator>(gunModel);
        s.muzzle = Make("muzzle", new Vector3(0, 1, 0.5f));

        // Effects and bullets are prefabs, outside the scene.
        s.effectPrefab = Host.MakePrefab(Make("shotEffect", Vector3.zero)).transform;
        Vector3 bulletSize = new Vector3(0.05f, 0.05f, 0.1f);
        s.bulletPrefab = BulletPrefab(Body("bullet", Vector3.zero, "bulletStandard", bulletSize), "bulletPath");
        // A split bullet carries its two halves, which the scripts remove through it.
        GameObject split = Make("bullet", Vector3.zero);
        Body("bulletSplit", Vector3.zero, "bulletSplit", bulletSize, split.transform);
        Body("bulletSplit2", Vector3.zero, "bulletSplit2", bulletSize, split.transform);
        s.splitPrefab = BulletPrefab(split, "bulletPath", "bulletPath2");

        // The chamber: six markers round the holder, and the button prefab that fills them.
        s.chamber = Make("chamber", new Vector3(100, 100, 0));
        var markers = new Transform[6];
        for (int i = 0; i < 6; i++)
        {
            float a = i * 60f * Mathf.Deg2Rad;
            markers[i] = Make("marker" + i, new Vector3(100 + 40 * (float)Math.Sin(a), 100 + 40 * (float)Math.Cos(a), 0), s.chamber.transform).transform;
        }
        s.buttonPrefab = Make("bulletButton", Vector3.zero);
        Add<JoystickSmall>(s.buttonPrefab);
        var fire = Add<enableFire>(s.buttonPrefab);
        fire.bManager = s.bullets;
        fire.bTime = s.bulletTime;
        fire.joystick01 = s.buttonPrefab;
        fire.breakFromParent = true;
        s.buttonPrefab.SetActive(false);
        Host.MakePrefab(s.buttonPrefab);
        s.blocker = Make("bulletBlocker", Vector3.zero);
        s.blocker.SetActive(false);

        bulletManager b = s.bullets;
        b.gunAnim = gunAnim;
        b.camShake = s.shake;
        b.bCharacters = s.characters;
        b.bulletsRemaining = Label("chamberCount");
        b.bulletParent = s.muzzle.transform;
        b.bulletsPrefabs = Enumerable.Repeat(s.bulletPrefab.transform, 7).ToArray();
        b.bulletsPrefabs[4] = s.splitPrefab.transform;
        b.bulletBlocker = s.blocker;
        b.bulletsButtonPrefabs = Enumerable.Repeat(s.buttonPrefab.transform, 6).ToArray();
        b.bulletPositionMarkers = markers;
        b.bulletPositions = new Vector3[6];
        b.bulletHolder = s.chamber.transform;
        b.woodBulletHole = Host.MakePrefab(Make("woodBulletHole", Vector3.zero)).transform;
        b.barrelSpinLong = Clip("barrelSpinLong");
        b.barrelSpinShort = Clip("barrelSpinShort");
        b.colt45shot = Clip("colt45shot");

        s.timer.timerText = Label("timerText");
        s.timer.countDown = true;
        s.timer.countDownFrom = 90f;

        var raycasters = new[] { Add<GraphicRaycaster>(Make("menuCanvas", Vector3.zero)), Add<GraphicRaycaster>(Make("gameCanvas", Vector3.zero)) };
        s.menuControls.menuInteraction = raycasters[0];
        s.menuControls.gameInteraction = raycasters[1];
        s.menuControls.sManager = s.sound;
        s.nextLevelButton = Make("nextLevelButton", Vector3.zero);
        s.menuControls.nextLevelButton = s.nextLevelButton;
        s.menuControls.stageIntroItem = Make("stageIntro", Vector3.zero);
        s.menuControls.stageIntroItem.SetActive(false);

        // Three tins on a shelf nine units in front of the gun, and the detector below them.
        s.tins = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            GameObject tin = Body("tincan", new Vector3(i - 1, 1, 9.15f), "tin", new Vector3(0.3f, 0.3f, 0.3f));
            tin.layer = 9;
            var target = Add<targetCollision>(tin);
            target.tinRigidBody = tin.GetComponent<Rigidbody>();
            target.shotPrefab = target.smokePrefab = target.explosionPrefab = target.ninjaSmokePrefab = s.effectPrefab;
            target.targethit1 = target.targethit2 = target.targethit3 = Clip("targethit");
            target.peown1 = target.peown2 = target.peown3 = Clip("peown");
            s.tins[i] = tin;
        }
        GameObject detector = Make("tinDetector", new Vector3(0, -1, 9));
        var trigger = Add<BoxCollider>(detector);
        trigger.isTrigger = true;
        trigger.size = new Vector3(6, 1, 6);
        s.detector = Add<tinDetector>(detector);

        configure?.Invoke(s);
    }

    /// <summary>The bullet, given its paths, kept as a prefab.</summary>
    static GameObject BulletPrefab(GameObject bullet, params string[] paths)
    {
        foreach (string path in paths)
        {
            GameObject p = Make(path, Vector3.zero, bullet.transform);
            Add<targetPoint>(p).Mshape = Add<MegaShapeLine>(p);
        }
        return Host.MakePrefab(bullet);
    }

    public GameObject Button(int n) { return GameObject.Find("bulletBut" + n); }

    /// <summary>The chamber button's event trigger: the shot, then the safety catch off.</summary>
    public GameObject Press(int n, int bulletType = 6)
    {
        GameObject button = Button(n);
        bullets.fireBullet(bulletType);
        button.GetComponent<enableFire>().safetyCatchOff("bullet");
        return GameObject.Find("bullet" + (bullets.bulletsFired - 1));
    }

    /// <summary>The finger let go: the joystick centres and the safety catch goes back on.</summary>
    public void Release(int n)
    {
        GameObject button = Button(n);
        button.GetComponent<JoystickSmall>().OnPointerUp(new UnityEngine.EventSystems.PointerEventData());
        button.GetComponent<enableFire>().safetyCatchOn("bullet");
    }

    /// <summary>What the physics engine reports when the bullet strikes the tin.</summary>
    public static void Hit(GameObject target, GameObject bullet)
    {
        Vector3 p = target.transform.position - new Vector3(0, 0, 0.15f);
        target.SendMessage("OnCollisionEnter", new Collision(bullet, p, Vector3.back));
    }

    /// <summary>The tin drops into the detector and comes to rest there.</summary>
    public void Land(GameObject tin)
    {
        detector.gameObject.SendMessage("OnTriggerEnter", tin.GetComponent<Collider>());
        tin.transform.position = detector.transform.position;
        var body = tin.GetComponent<Rigidbody>();
        body.velocity = Vector3.zero;
        body.angularVelocity = Vector3.zero;
    }
}
