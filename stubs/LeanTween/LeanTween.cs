// Replacement for LeanTween: tweens of a position, a local rotation or a plain value, advanced
// after each frame's Update by the Unity stand-in's frame loop, in scaled time or, when asked
// (setUseEstimatedTime, setIgnoreTimeScale), in unscaled time; easing, delay, completion and cancel.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType { linear, easeOutCirc }

public class LTDescr
{
    internal GameObject owner;
    internal float time, delay, passed;
    internal bool unscaled, started, done;
    internal LeanTweenType ease;
    internal Action begin, onComplete;
    internal Action<float> apply;

    public LTDescr setEase(LeanTweenType easeType) { ease = easeType; return this; }
    public LTDescr setDelay(float seconds) { delay = seconds; return this; }
    public LTDescr setOnComplete(Action onComplete) { this.onComplete = onComplete; return this; }
    public LTDescr setUseEstimatedTime(bool useEstimatedTime) { unscaled = useEstimatedTime; return this; }
    public LTDescr setIgnoreTimeScale(bool useUnScaledTime) { unscaled = useUnScaledTime; return this; }

    // One frame of the tween: waits out the delay, takes its start value, then moves by the eased
    // share of the time passed; at the end it completes once.
    internal bool Tick()
    {
        if (done || owner == null) return false;
        passed += unscaled ? Time.unscaledDeltaTime : Time.deltaTime;
        if (passed < delay) return true;
        if (!started) { started = true; begin(); }
        var t = time <= 0 ? 1f : Mathf.Clamp01((passed - delay) / time);
        apply(ease == LeanTweenType.easeOutCirc ? Mathf.Sqrt(1 - (t - 1) * (t - 1)) : t);
        if (t < 1) return true;
        done = true;
        LeanTween.tweens.Remove(this);
        if (onComplete != null) onComplete();
        return false;
    }
}

public static class LeanTween
{
    internal static readonly List<LTDescr> tweens = new List<LTDescr>();

    static LTDescr Add(GameObject owner, float time, Func<Action<float>> begin)
    {
        var tween = new LTDescr { owner = owner, time = time };
        tween.begin = () => tween.apply = begin();
        tweens.RemoveAll(t => t.owner == null);
        tweens.Add(tween);
        Host.EveryUpdate(tween.Tick);
        return tween;
    }

    // Moves a UI element's anchored position.
    public static LTDescr move(RectTransform rectTrans, Vector3 to, float time)
    {
        return Add(rectTrans.gameObject, time, () =>
        {
            Vector3 from = rectTrans.anchoredPosition;
            return r => rectTrans.anchoredPosition = Vector3.Lerp(from, to, r);
        });
    }

    public static LTDescr moveLocal(GameObject gameObject, Vector3 to, float time)
    {
        return Add(gameObject, time, () =>
        {
            var from = gameObject.transform.localPosition;
            return r => gameObject.transform.localPosition = Vector3.Lerp(from, to, r);
        });
    }

    public static LTDescr rotateLocal(GameObject gameObject, Vector3 to, float time)
    {
        return Add(gameObject, time, () =>
        {
            var from = gameObject.transform.localEulerAngles;
            return r => gameObject.transform.localEulerAngles = Vector3.Lerp(from, to, r);
        });
    }

    public static LTDescr value(GameObject gameObject, Action<float> callOnUpdate, float from, float to, float time)
    {
        return Add(gameObject, time, () => r => callOnUpdate(from + (to - from) * r));
    }

    // Stops every tween of the object; none of them completes.
    public static void cancel(GameObject gameObject)
    {
        foreach (var t in tweens.FindAll(t => t.owner == gameObject)) t.done = true;
        tweens.RemoveAll(t => t.done);
    }
}
