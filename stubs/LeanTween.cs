// Replacement for LeanTween (not its code): the one call the game makes, fading an object's
// material alpha over time, run on the DOTween replacement's clock.
using DG.Tweening;
using UnityEngine;

public class LTDescr
{
    internal Tween tween;
}

public static class LeanTween
{
    /// <summary>Fades the alpha of the object's renderer material to the value over time seconds, linearly.</summary>
    public static LTDescr alpha(GameObject gameObject, float to, float time)
    {
        Material material = gameObject.GetComponent<Renderer>()?.material;
        if (material == null) return new LTDescr();
        Tween t = DOTween.To(() => material.color.a, a => { Color c = material.color; c.a = a; material.color = c; }, to, time).SetEase(Ease.Linear);
        t.target = gameObject;
        return new LTDescr { tween = t };
    }
}
