using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives slow motion. BulSpeedCurrent is tweened, copied into Time.timeScale each frame, and both
/// cameras zoom in while it is slowed.
/// </summary>
public class bulletTime : MonoBehaviour
{
    [Header("Bullet Time Speed Settings")]
    public bulletManager bManager;

    private GameObject bullet;

    [Header("Bullet Time Zoom Settings")]
    public bulletZoom bZoom;

    public bulletZoom bZoomGun;

    public float BulSpeedBase = 1;

    public float BulSpeedTarget = 1;
    public float BulSpeedCurrent = 1;

    public float speedDownTime = 0.05f;
    public float speedUpTime = 0.1f;
    public float earlyReleaseSpeedUpTime = 0.05f;

    private float btStart = 0.2f;
    private float btEnd = 0.2f;

    // zoom settings
    private int zoom = 7;
    public int normal = 60;
    public float smooth = 100;

    // zoom settings for bulletholes from gun
    public int zoomGun = 5;
    public int normalGun = 60;
    public float smoothGun = 100;

    public void Awake()
    {
        // Dotween startup
        DOTween.Init(true, true, LogBehaviour.ErrorsOnly);
    }

    /// <summary>
    /// The zoom values are pushed into both cameras every frame, so changes to them in the
    /// inspector take effect at once.
    /// </summary>
    private void Update()
    {
        // keeps the slow down value to set two camera components
        bZoom.zoom = zoom;
        bZoom.normal = normal;
        bZoom.smooth = smooth;

        bZoomGun.zoom = zoomGun;
        bZoomGun.normal = normalGun;
        bZoomGun.smooth = smoothGun;
    }

    public void bulletSpeedDown()
    {
        bManager.sloMoOn = true;

        DOTween.To(() => BulSpeedCurrent, x => BulSpeedCurrent = x, BulSpeedTarget, speedDownTime);
    }

    /// <summary>
    /// Detaches the newest bullet from the gun so it flies on its own as time speeds back up.
    /// </summary>
    public void bulletSpeedUp(float speedUpTime)
    {
        bullet = GameObject.Find("bullet" + (bManager.bulletsFired - 1));

        if (bullet != null)
        {
            bullet.transform.parent = null;
        }

        bManager.sloMoOn = false;

        DOTween.To(() => BulSpeedCurrent, x => BulSpeedCurrent = x, BulSpeedBase, speedUpTime);
    }

    /// <summary>
    /// Waits bStart seconds, slows time for bEnd seconds, then eases back.
    /// </summary>
    public void startBulletTime(float bStart, float bEnd)
    {
        btStart = bStart;
        btEnd = bEnd;

        StartCoroutine(slowDown());
    }

    public void stopBulletTime()
    {
        // stop everything
        StopAllCoroutines();

        bullet = GameObject.Find("bullet" + (bManager.bulletsFired - 1));

        if (bullet != null)
        {
            bullet.transform.parent = null;
        }

        // turns off zoom on camera
        bZoom.isZoomed = false;
        bZoomGun.isZoomed = false;

        // back to normal time
        bulletSpeedUp(earlyReleaseSpeedUpTime);

        // if bullets in chamber are greater than 0

        if (bManager.bulletsInChamber > 0)
        {
            // rotates barrel for next bullet instantly
            bManager.autoReload = true;
            bManager.rotateBarrel();
        }
        else
        {
            // else you know for sure chamber is empty
            // rotates barrel for reload
            bManager.autoReload = true;
            bManager.reloadCheck();
        }
    }

    // timer presses.
    public IEnumerator slowDown()
    {
        yield return new WaitForSeconds(btStart);

        // turns camera zoom on
        bZoom.isZoomed = true;
        bZoomGun.isZoomed = true;

        // speeds time down
        bulletSpeedDown();

        // continue after end value

        yield return StartCoroutine(Begin());
    }

    public IEnumerator Begin()
    {
        yield return new WaitForSeconds(btEnd);

        bManager.sloMoOn = false;

        // turns zoom off
        bZoom.isZoomed = false;
        bZoomGun.isZoomed = false;

        // start timer for ease back into normal time

        bulletSpeedUp(speedUpTime);
    }

    private void LateUpdate()
    {
        Time.timeScale = BulSpeedCurrent;
    }

    private void FixedUpdate()
    {
        // Physics steps shrink with time scale, so slowed physics stays as smooth as at normal
        // speed: at scale 0.1 the step is 0.002 seconds.
        Time.fixedDeltaTime = 0.02f * Time.timeScale;
    }
}
