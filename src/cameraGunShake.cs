/*
 * Shakes targetCamera with DOTween: gunShakeRotation rotates it using the inspector settings, and
 * explosionShake moves it using values the caller passes.
 */
using DG.Tweening;
using UnityEngine;

public class cameraGunShake : MonoBehaviour
{
    public Camera targetCamera;

    public float shakeRotRandomness;
    public float shakeDuration = 1f;
    public float shakeStrength = 1f;
    public int shakeVibration = 1;
    public float shakeRandomness = 1f;
    public float shakeRotDuration = 0.5f;
    public Vector3 shakeRotStrength = new Vector3(2, 0f, 0f);
    public int shakeRotVibration = 1;

    public void gunShakeRotation()
    {
        targetCamera.DOShakeRotation(shakeRotDuration, shakeRotStrength, shakeRotVibration, shakeRotRandomness);
    }

    /// <summary>
    /// Its parameters share the fields' names and hide them, so the shakeDuration, shakeStrength,
    /// shakeVibration and shakeRandomness fields are not used here.
    /// </summary>
    public void explosionShake(float shakeDuration, float shakeStrength, int shakeVibration, float shakeRandomness)
    {
        targetCamera.DOShakePosition(shakeDuration, shakeStrength, shakeVibration, shakeRandomness);
    }
}
