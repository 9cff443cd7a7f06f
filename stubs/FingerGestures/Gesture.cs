// Stand-in for FingerGestures' gesture and recognizer base classes: recognizers read the host's touches each frame.
using System.Collections.Generic;
using UnityEngine;

public enum GestureRecognitionState { Ready, Started, InProgress, Failed, Ended }

public enum ContinuousGesturePhase { None, Started, Updated, Ended }

public abstract class Gesture
{
    internal GestureRecognizer recognizer;
    internal int fingerId;
    internal float startTime;
    GestureRecognitionState state;

    // Every change is passed to the recognizer's OnStateChanged.
    public GestureRecognitionState State
    {
        get { return state; }
        set
        {
            if (state == value) return;
            PreviousState = state;
            state = value;
            if (recognizer != null) recognizer.StateChanged(this);
        }
    }

    public GestureRecognitionState PreviousState { get; private set; }

    public Vector2 Position { get; internal set; }

    public Vector2 StartPosition { get; internal set; }

    // The object under the point where the gesture began (topmost 2D collider seen by the main camera).
    public GameObject Selection { get; internal set; }
}

public class ContinuousGesture : Gesture
{
    public ContinuousGesturePhase Phase
    {
        get
        {
            switch (State)
            {
                case GestureRecognitionState.Started: return ContinuousGesturePhase.Started;
                case GestureRecognitionState.InProgress: return ContinuousGesturePhase.Updated;
                case GestureRecognitionState.Ended:
                case GestureRecognitionState.Failed: return ContinuousGesturePhase.Ended;
                default: return ContinuousGesturePhase.None;
            }
        }
    }
}

public abstract class GestureRecognizer : MonoBehaviour
{
    static readonly List<GestureRecognizer> all = new List<GestureRecognizer>();

    static GestureRecognizer() { Host.FrameHooks += UpdateAll; }

    protected GestureRecognizer() { all.Add(this); }

    static void UpdateAll()
    {
        var touches = Input.touches;
        foreach (var r in all.ToArray())
        {
            if (r == null) { all.Remove(r); continue; }
            if (r.isActiveAndEnabled) r.Step(touches);
        }
    }

    internal abstract void Step(Touch[] touches);

    protected virtual void OnStateChanged(Gesture sender) { }

    internal void StateChanged(Gesture sender) { OnStateChanged(sender); }

    /// <summary>
    /// This stub always casts a 2D ray from Camera.main. FingerGestures instead picks Selection
    /// through a ScreenRaycaster component and leaves it null when there is none.
    /// </summary>
    internal static GameObject PickObject(Vector2 screenPos)
    {
        var cam = Camera.main;
        if (cam == null) return null;
        var hit = Physics2D.Raycast(cam.ScreenToWorldPoint(screenPos), Vector2.zero);
        return hit ? hit.transform.gameObject : null;
    }
}

public abstract class GestureRecognizerTS<T> : GestureRecognizer where T : Gesture, new()
{
    public delegate void GestureEventHandler(T gesture);

    public event GestureEventHandler OnGesture;

    // The one gesture this recognizer tracks; after it ends or fails, all fingers must lift before the next.
    internal readonly T current = new T();
    internal bool waitRelease;

    protected GestureRecognizerTS() { current.recognizer = this; }

    protected virtual void Reset(T gesture)
    {
        gesture.State = GestureRecognitionState.Ready;
        gesture.Selection = null;
    }

    protected void RaiseEvent(T gesture)
    {
        if (OnGesture != null) OnGesture(gesture);
    }

    // True while the recognizer waits for every finger to lift after a gesture.
    internal bool Waiting(Touch[] touches)
    {
        if (waitRelease && touches.Length == 0) waitRelease = false;
        return waitRelease;
    }

    internal void Begin(Touch t, Vector2 position)
    {
        current.fingerId = t.fingerId;
        current.startTime = Time.time;
        current.StartPosition = current.Position = position;
        current.Selection = PickObject(position);
    }

    internal void Finish(GestureRecognitionState end)
    {
        current.State = end;
        Reset(current);
        waitRelease = true;
    }
}
