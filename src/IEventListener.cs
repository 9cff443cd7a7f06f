/// <summary>
/// A receiver of EventNode events. Listeners of one id are called in descending EventProority, and
/// the first that returns true from HandleEvent ends the delivery.
/// </summary>
public interface IEventListener
{
    int EventProority { get; }

    bool HandleEvent(int id, object param1 = null, object param2 = null);
}
