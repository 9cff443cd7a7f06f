/// <summary>
/// gesture recognizers for discrete gestures
/// behaviour requiring multiple touches is aggregated
/// </summary>
/// <typeparam name="T"></typeparam>
public abstract class DiscreteGestureRecognizer<T> : GestureRecognizerTS<T> where T : DiscreteGesture, new()
{
    protected DiscreteGestureRecognizer()
    {

    }
    
    protected override void OnStateChanged(Gesture sender)
    {
        base.OnStateChanged(sender);

        T g = (T)sender;

        // Only Ended raises, so each gesture gives at most one event and failures are never
        // reported.
        if (g.State == GestureRecognitionState.Ended)
        {
            this.RaiseEvent(g);
        }
    }
}
