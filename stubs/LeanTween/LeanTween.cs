// Stand-in for LeanTween: tweens of position, rotation, scale and plain values, stepped each frame by a hidden behaviour
// on the engine's frame loop (Time.deltaTime). A tween reads its start values when its delay is over.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Tweens are kept as descriptors in one static list and stepped by a hidden runner component,
/// which is created when a tween is added and no runner exists, and which calls LeanTween.Update
/// with Time.deltaTime each frame. A descriptor first waits out its delay. It then runs its start
/// handler and calls its init function, which reads the current transform values and returns the
/// setter that each step feeds with the eased ratio. At the end of a play, a looping tween carries
/// any extra time into the next play, and a ping-pong tween also reverses direction. A finished
/// tween is removed from the list before its completion handler runs and, if asked, before its
/// object is destroyed. Once the runner has been destroyed, the next access to the list empties it,
/// so earlier tweens are dropped without completing.
/// </summary>
public enum LeanTweenType
{
    notUsed,
    linear,
    easeInQuad,
    easeOutQuad,
    easeInOutQuad,
    easeInCubic,
    easeOutCubic,
    easeInOutCubic,
    once,
    clamp,
    pingPong
}

/// <summary>One tween; every setter returns the tween so calls chain.</summary>
public class LTDescr
{
    private static int lastId;

    public readonly int id = ++lastId;
    public readonly GameObject gameObject;
    public readonly float time;
    private readonly Func<Action<float>> init;
    private Action<float> apply;
    private float delay;
    private float passed;
    private bool reversed;
    private LeanTweenType ease = LeanTweenType.linear;
    private LeanTweenType loopType = LeanTweenType.once;
    private int loopCount;
    private Action onStart;
    private Action onComplete;
    private bool destroyOnComplete;

    internal LTDescr(GameObject gameObject, float time, Func<Action<float>> init)
    {
        this.gameObject = gameObject;
        this.time = time;
        this.init = init;
    }

    public bool isPaused { get; private set; }

    public LTDescr setDelay(float delay)
    {
        this.delay = delay;
        return this;
    }

    public LTDescr setEase(LeanTweenType easeType)
    {
        ease = easeType;
        return this;
    }

    /// <summary>Plays the tween count times in all; a negative count loops until cancelled.</summary>
    public LTDescr setLoopCount(int count)
    {
        loopCount = count;
        if (loopType == LeanTweenType.once)
        {
            loopType = LeanTweenType.clamp;
        }
        return this;
    }

    /// <summary>Plays forwards, then backwards, and so on; each way counts as one play, endless unless a count is set.</summary>
    public LTDescr setLoopPingPong()
    {
        loopType = LeanTweenType.pingPong;
        loopCount = loopCount == 0 ? -1 : loopCount;
        return this;
    }

    public LTDescr setOnStart(Action onStart)
    {
        this.onStart = onStart;
        return this;
    }

    public LTDescr setOnComplete(Action onComplete)
    {
        this.onComplete = onComplete;
        return this;
    }

    public LTDescr setDestroyOnComplete(bool doesDestroy)
    {
        destroyOnComplete = doesDestroy;
        return this;
    }

    public LTDescr pause()
    {
        isPaused = true;
        return this;
    }

    public LTDescr resume()
    {
        isPaused = false;
        return this;
    }

    /// <summary>Advances the tween by dt seconds; true when it has played its last time.</summary>
    internal bool Step(float dt)
    {
        if (isPaused)
        {
            return false;
        }
        if (delay > 0f)
        {
            delay -= dt;
            if (delay > 0f)
            {
                return false;
            }
            dt = -delay;
        }
        if (apply == null)
        {
            if (onStart != null)
            {
                onStart();
            }
            apply = init();
        }
        passed += dt;
        float ratio = time > 0f ? Math.Min(passed / time, 1f) : 1f;
        apply(Ease(reversed ? 1f - ratio : ratio));
        if (ratio < 1f)
        {
            return false;
        }
        if (loopType == LeanTweenType.once || loopCount == 1)
        {
            return true;
        }
        if (loopCount > 1)
        {
            loopCount--;
        }
        passed = time > 0f ? passed - time : 0f;
        reversed = loopType == LeanTweenType.pingPong && !reversed;
        return false;
    }

    internal void Complete()
    {
        if (onComplete != null)
        {
            onComplete();
        }
        if (destroyOnComplete && gameObject != null)
        {
            UnityEngine.Object.Destroy(gameObject);
        }
    }

    private float Ease(float t)
    {
        switch (ease)
        {
            case LeanTweenType.easeInQuad:
                return t * t;
            case LeanTweenType.easeOutQuad:
                return t * (2f - t);
            case LeanTweenType.easeInOutQuad:
                return t < 0.5f ? 2f * t * t : -1f + (4f - 2f * t) * t;
            case LeanTweenType.easeInCubic:
                return t * t * t;
            case LeanTweenType.easeOutCubic:
                return (t - 1f) * (t - 1f) * (t - 1f) + 1f;
            case LeanTweenType.easeInOutCubic:
                return t < 0.5f ? 4f * t * t * t : (t - 1f) * (2f * t - 2f) * (2f * t - 2f) + 1f;
            // Linear, and the loop or unused members if given as an ease, play at a constant rate.
            // The library also offers sine, back, elastic, bounce and other curves, which this
            // stub's enum does not have.
            default:
                return t;
        }
    }
}

public static class LeanTween
{
    private static readonly List<LTDescr> tweens = new List<LTDescr>();
    private static LeanTweenRunner runner;

    public static LTDescr move(GameObject gameObject, Vector3 to, float time)
    {
        return Vector(gameObject, to, time, false, t => t.position, (t, v) => t.position = v);
    }

    public static LTDescr moveLocal(GameObject gameObject, Vector3 to, float time)
    {
        return Vector(gameObject, to, time, false, t => t.localPosition, (t, v) => t.localPosition = v);
    }

    public static LTDescr moveX(GameObject gameObject, float to, float time)
    {
        return Axis(gameObject, 0, to, time, false, t => t.position, (t, v) => t.position = v);
    }

    public static LTDescr moveY(GameObject gameObject, float to, float time)
    {
        return Axis(gameObject, 1, to, time, false, t => t.position, (t, v) => t.position = v);
    }

    public static LTDescr moveZ(GameObject gameObject, float to, float time)
    {
        return Axis(gameObject, 2, to, time, false, t => t.position, (t, v) => t.position = v);
    }

    public static LTDescr moveLocalX(GameObject gameObject, float to, float time)
    {
        return Axis(gameObject, 0, to, time, false, t => t.localPosition, (t, v) => t.localPosition = v);
    }

    public static LTDescr moveLocalY(GameObject gameObject, float to, float time)
    {
        return Axis(gameObject, 1, to, time, false, t => t.localPosition, (t, v) => t.localPosition = v);
    }

    public static LTDescr moveLocalZ(GameObject gameObject, float to, float time)
    {
        return Axis(gameObject, 2, to, time, false, t => t.localPosition, (t, v) => t.localPosition = v);
    }

    /// <summary>Turns to the world Euler angles to, each axis the shorter way round.</summary>
    public static LTDescr rotate(GameObject gameObject, Vector3 to, float time)
    {
        return Vector(gameObject, to, time, true, t => t.rotation.eulerAngles, (t, v) => t.rotation = Quaternion.Euler(v));
    }

    public static LTDescr rotateLocal(GameObject gameObject, Vector3 to, float time)
    {
        return Vector(gameObject, to, time, true, t => t.localRotation.eulerAngles, (t, v) => t.localRotation = Quaternion.Euler(v));
    }

    public static LTDescr rotateX(GameObject gameObject, float to, float time)
    {
        return Axis(gameObject, 0, to, time, true, t => t.rotation.eulerAngles, (t, v) => t.rotation = Quaternion.Euler(v));
    }

    public static LTDescr rotateY(GameObject gameObject, float to, float time)
    {
        return Axis(gameObject, 1, to, time, true, t => t.rotation.eulerAngles, (t, v) => t.rotation = Quaternion.Euler(v));
    }

    public static LTDescr rotateZ(GameObject gameObject, float to, float time)
    {
        return Axis(gameObject, 2, to, time, true, t => t.rotation.eulerAngles, (t, v) => t.rotation = Quaternion.Euler(v));
    }

    /// <summary>Turns by add degrees (any amount, more than a full turn too) about a world axis through the object.</summary>
    public static LTDescr rotateAround(GameObject gameObject, Vector3 axis, float add, float time)
    {
        Transform t = gameObject.transform;
        return Add(gameObject, time, () =>
        {
            Quaternion from = t.rotation;
            return Lerp(0f, add, a => t.rotation = AngleAxis(a, axis) * from);
        });
    }

    /// <summary>As rotateAround, about an axis of the object's own space.</summary>
    public static LTDescr rotateAroundLocal(GameObject gameObject, Vector3 axis, float add, float time)
    {
        Transform t = gameObject.transform;
        return Add(gameObject, time, () =>
        {
            Quaternion from = t.localRotation;
            return Lerp(0f, add, a => t.localRotation = from * AngleAxis(a, axis));
        });
    }

    public static LTDescr scale(GameObject gameObject, Vector3 to, float time)
    {
        return Vector(gameObject, to, time, false, t => t.localScale, (t, v) => t.localScale = v);
    }

    public static LTDescr scaleX(GameObject gameObject, float to, float time)
    {
        return Axis(gameObject, 0, to, time, false, t => t.localScale, (t, v) => t.localScale = v);
    }

    public static LTDescr scaleY(GameObject gameObject, float to, float time)
    {
        return Axis(gameObject, 1, to, time, false, t => t.localScale, (t, v) => t.localScale = v);
    }

    public static LTDescr scaleZ(GameObject gameObject, float to, float time)
    {
        return Axis(gameObject, 2, to, time, false, t => t.localScale, (t, v) => t.localScale = v);
    }

    /// <summary>Hands each step's value to callOnUpdate.</summary>
    public static LTDescr value(GameObject gameObject, Action<float> callOnUpdate, float from, float to, float time)
    {
        return Add(gameObject, time, () => Lerp(from, to, callOnUpdate));
    }

    public static LTDescr value(GameObject gameObject, Action<Color> callOnUpdate, Color from, Color to, float time)
    {
        return Add(gameObject, time, () => r => callOnUpdate(new Color(
            from.r + (to.r - from.r) * r, from.g + (to.g - from.g) * r, from.b + (to.b - from.b) * r, from.a + (to.a - from.a) * r)));
    }

    /// <summary>Drops the object's tweens where they are, without their completion handlers.</summary>
    public static void cancel(GameObject gameObject)
    {
        Live.RemoveAll(d => d.gameObject == gameObject);
    }

    public static void cancel(int id)
    {
        Live.RemoveAll(d => d.id == id);
    }

    public static bool isTweening(GameObject gameObject)
    {
        return Live.Exists(d => d.gameObject == gameObject);
    }

    /// <summary>True from creation, while delayed or paused too, until the tween completes or is cancelled.</summary>
    public static bool isTweening(int id)
    {
        return Live.Exists(d => d.id == id);
    }

    /// <summary>The tweens, none once the engine has destroyed the runner (as Engine.Reset does).</summary>
    private static List<LTDescr> Live
    {
        get
        {
            if (runner == null)
            {
                tweens.Clear();
            }
            return tweens;
        }
    }

    private static LTDescr Add(GameObject gameObject, float time, Func<Action<float>> init)
    {
        LTDescr descr = new LTDescr(gameObject, time, init);
        Live.Add(descr);
        if (runner == null)
        {
            runner = new GameObject("~LeanTween").AddComponent<LeanTweenRunner>();
        }
        return descr;
    }

    /// <summary>One frame: a tween whose object is gone is dropped; a finished one is removed, then completes.</summary>
    internal static void Update(float dt)
    {
        foreach (LTDescr descr in tweens.ToArray())
        {
            if (!tweens.Contains(descr))
            {
                continue;
            }
            if (descr.gameObject == null)
            {
                tweens.Remove(descr);
            }
            else if (descr.Step(dt))
            {
                tweens.Remove(descr);
                descr.Complete();
            }
        }
    }

    /// <summary>Tweens a whole vector of the transform; angles go the shorter way round.</summary>
    private static LTDescr Vector(GameObject gameObject, Vector3 to, float time, bool angles,
        Func<Transform, Vector3> get, Action<Transform, Vector3> set)
    {
        Transform t = gameObject.transform;
        return Add(gameObject, time, () =>
        {
            Vector3 f = get(t);
            Vector3 d = new Vector3(Diff(f.x, to.x, angles), Diff(f.y, to.y, angles), Diff(f.z, to.z, angles));
            return r => set(t, new Vector3(f.x + d.x * r, f.y + d.y * r, f.z + d.z * r));
        });
    }

    /// <summary>Tweens one axis (0 x, 1 y, 2 z) of a transform vector and leaves the others to other tweens.</summary>
    private static LTDescr Axis(GameObject gameObject, int axis, float to, float time, bool angles,
        Func<Transform, Vector3> get, Action<Transform, Vector3> set)
    {
        Transform t = gameObject.transform;
        return Add(gameObject, time, () =>
        {
            Vector3 v = get(t);
            float from = axis == 0 ? v.x : axis == 1 ? v.y : v.z;
            return Lerp(from, from + Diff(from, to, angles), c =>
            {
                v = get(t);
                set(t, new Vector3(axis == 0 ? c : v.x, axis == 1 ? c : v.y, axis == 2 ? c : v.z));
            });
        });
    }

    private static Quaternion AngleAxis(float angle, Vector3 axis)
    {
        double half = angle * Math.PI / 360;
        float s = (float)(Math.Sin(half) / Math.Sqrt(axis.x * axis.x + axis.y * axis.y + axis.z * axis.z));
        return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(half));
    }

    private static Action<float> Lerp(float from, float to, Action<float> set)
    {
        return r => set(from + (to - from) * r);
    }

    /// <summary>to - from; for angles the shortest turn, between -180 and 180 degrees.</summary>
    private static float Diff(float from, float to, bool angles)
    {
        return angles ? ((to - from) % 360f + 540f) % 360f - 180f : to - from;
    }
}

/// <summary>The hidden behaviour that steps the tweens; when the engine destroys it, the tweens go with it.</summary>
internal class LeanTweenRunner : MonoBehaviour
{
    private void Update()
    {
        LeanTween.Update(Time.deltaTime);
    }
}
