/// <summary>
/// gesture recognizers for continuous gestures
/// behaviour requiring multiple touches are aggregated
/// </summary>
/// <typeparam name="T"></typeparam>
public abstract class ContinuousGestureRecognizer<T> : GestureRecognizerTS<T> where T : ContinuousGesture, new()

{
    protected ContinuousGestureRecognizer()
    {

    }

    protected override void Reset(T gesture)
    {
        base.Reset(gesture);
    }

    /// <summary>
    /// Raises the event on Started and Ended, and on Failed only when the previous state was not
    /// Ready, so a gesture that fails before it ever leaves Ready raises nothing.
    /// </summary>
    protected override void OnStateChanged(Gesture sender)
    {
        base.OnStateChanged(sender);

        // The cast expects sender to be a T, and any other gesture type throws
        // InvalidCastException.
        T g = (T)sender;

        switch (g.State)
        {
            case GestureRecognitionState.Started:
                this.RaiseEvent(g);
                break;

            case GestureRecognitionState.Ended:
                this.RaiseEvent(g);
                break;

            case GestureRecognitionState.Failed:
                if (g.PreviousState != GestureRecognitionState.Ready)
                {
                    this.RaiseEvent(g);
                }
                break;
        }
    }
}
