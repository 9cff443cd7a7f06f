/// <summary>
/// for gestures that trigger a recognised event once per gesture
/// </summary>
public class DiscreteGesture : Gesture
{
    /// <summary>
    /// Adds no state. The one event per gesture comes from DiscreteGestureRecognizer.
    /// </summary>
    public DiscreteGesture()
    {

    }
}
