// Stand-in for FingerGestures' tap, long-press, drag and pinch recognizers and their gestures.
using UnityEngine;

public class TapGesture : DiscreteGesture { }

public class LongPressGesture : DiscreteGesture { }

public class DragGesture : ContinuousGesture
{
    public Vector2 DeltaMove { get; internal set; }
}

public class PinchGesture : ContinuousGesture
{
    // Change of the fingers' distance (pixels) and of their midpoint since the last event.
    public float Delta { get; internal set; }

    public Vector2 DeltaMove { get; internal set; }
}

// Thresholds in screen pixels and seconds.
static class GestureLimits
{
    /// <summary>
    /// These limits are fixed constants in this stub, whereas FingerGestures exposes the move
    /// tolerances and the long-press duration as settings on each recognizer.
    /// </summary>
    internal const float TapMoveTolerance = 20f;
    internal const float LongPressMoveTolerance = 20f;
    internal const float LongPressDuration = 0.5f;
    internal const float DragMoveTolerance = 10f;
    internal const float PinchMinDistance = 5f;
}

// One finger down and up again without moving away.
public class TapRecognizer : DiscreteGestureRecognizer<TapGesture>
{
    /// <summary>
    /// This stub recognizes only a single one-finger tap. FingerGestures' TapRecognizer can also be
    /// set to require several taps or fingers.
    /// </summary>
    internal override void Step(Touch[] touches)
    {
        if (Waiting(touches)) return;
        var g = current;
        if (g.State == GestureRecognitionState.Ready)
        {
            if (touches.Length == 1 && touches[0].phase == TouchPhase.Began)
            {
                Begin(touches[0], touches[0].position);
                g.State = GestureRecognitionState.Started;
            }
            return;
        }
        if (touches.Length != 1 || touches[0].fingerId != g.fingerId) { Finish(GestureRecognitionState.Failed); return; }
        g.Position = touches[0].position;
        if ((g.Position - g.StartPosition).magnitude > GestureLimits.TapMoveTolerance) { Finish(GestureRecognitionState.Failed); return; }
        if (touches[0].phase == TouchPhase.Ended) Finish(GestureRecognitionState.Ended);
    }
}

// One finger held still for LongPressDuration.
public class LongPressRecognizer : DiscreteGestureRecognizer<LongPressGesture>
{
    internal override void Step(Touch[] touches)
    {
        if (Waiting(touches)) return;
        var g = current;
        if (g.State == GestureRecognitionState.Ready)
        {
            if (touches.Length == 1 && touches[0].phase == TouchPhase.Began)
            {
                Begin(touches[0], touches[0].position);
                g.State = GestureRecognitionState.Started;
            }
            return;
        }
        if (touches.Length != 1 || touches[0].fingerId != g.fingerId || touches[0].phase == TouchPhase.Ended) { Finish(GestureRecognitionState.Failed); return; }
        g.Position = touches[0].position;
        if ((g.Position - g.StartPosition).magnitude > GestureLimits.LongPressMoveTolerance) { Finish(GestureRecognitionState.Failed); return; }
        if (Time.time - g.startTime >= GestureLimits.LongPressDuration) Finish(GestureRecognitionState.Ended);
    }
}

// One finger moving: Started once it leaves DragMoveTolerance, an Updated event per frame it moves, Ended on release.
public class DragRecognizer : ContinuousGestureRecognizer<DragGesture>
{
    bool tracking;

    internal override void Step(Touch[] touches)
    {
        if (Waiting(touches)) return;
        var g = current;
        if (!tracking)
        {
            if (touches.Length == 1 && touches[0].phase == TouchPhase.Began)
            {
                Begin(touches[0], touches[0].position);
                g.DeltaMove = Vector2.zero;
                tracking = true;
            }
            return;
        }
        if (touches.Length != 1 || touches[0].fingerId != g.fingerId) { End(GestureRecognitionState.Failed); return; }
        var t = touches[0];
        g.DeltaMove = t.position - g.Position;
        g.Position = t.position;
        if (g.State == GestureRecognitionState.Ready)
        {
            if (t.phase == TouchPhase.Ended) { End(GestureRecognitionState.Failed); return; }
            if ((g.Position - g.StartPosition).magnitude > GestureLimits.DragMoveTolerance) g.State = GestureRecognitionState.Started;
            return;
        }
        if (t.phase == TouchPhase.Ended) { End(GestureRecognitionState.Ended); return; }
        g.State = GestureRecognitionState.InProgress;
        if (g.DeltaMove != Vector2.zero) RaiseEvent(g);
    }

    void End(GestureRecognitionState state)
    {
        tracking = false;
        Finish(state);
    }
}

// Two fingers: Started once their distance changes by PinchMinDistance, Updated while they move, Ended when one lifts.
public class PinchRecognizer : ContinuousGestureRecognizer<PinchGesture>
{
    bool tracking;
    float startDistance, lastDistance;

    internal override void Step(Touch[] touches)
    {
        if (Waiting(touches)) return;
        var g = current;
        if (!tracking)
        {
            if (touches.Length == 2 && (touches[0].phase == TouchPhase.Began || touches[1].phase == TouchPhase.Began))
            {
                Begin(touches[0], (touches[0].position + touches[1].position) * 0.5f);
                startDistance = lastDistance = (touches[0].position - touches[1].position).magnitude;
                g.Delta = 0f;
                g.DeltaMove = Vector2.zero;
                tracking = true;
            }
            return;
        }
        bool lifted = touches.Length != 2 || touches[0].phase == TouchPhase.Ended || touches[1].phase == TouchPhase.Ended;
        if (touches.Length == 2)
        {
            var mid = (touches[0].position + touches[1].position) * 0.5f;
            float distance = (touches[0].position - touches[1].position).magnitude;
            g.Delta = distance - lastDistance;
            g.DeltaMove = mid - g.Position;
            g.Position = mid;
            lastDistance = distance;
        }
        if (lifted) { End(g.State == GestureRecognitionState.Ready ? GestureRecognitionState.Failed : GestureRecognitionState.Ended); return; }
        if (g.State == GestureRecognitionState.Ready)
        {
            if (Mathf.Abs(lastDistance - startDistance) > GestureLimits.PinchMinDistance) g.State = GestureRecognitionState.Started;
            return;
        }
        g.State = GestureRecognitionState.InProgress;
        if (g.Delta != 0f || g.DeltaMove != Vector2.zero) RaiseEvent(g);
    }

    void End(GestureRecognitionState state)
    {
        tracking = false;
        Finish(state);
    }
}
