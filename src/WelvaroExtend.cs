/*
 * Extension methods on a Unity EventTrigger that register a listener for one pointer or drag event
 * type. Every method follows the same three steps: create an Entry with the matching
 * EventTriggerType, attach the listener to its callback, and append the entry to the trigger's
 * list. They share no state beyond that list. Each call adds a fresh entry, so registering the
 * same listener twice makes it run twice per event.
 */
using UnityEngine.EventSystems;
using UnityEngine.Events;

public static class WelvaroExtend
{
    /// <summary>
    /// 添加指针抬起回调
    /// </summary>
    /// <param name="eventTrigger">事件触发器</param>
    /// <param name="listener">Event listener</param>
    public static void AddPointerUp(this EventTrigger eventTrigger, UnityAction<BaseEventData> listener)
    {
        // The eventID decides which incoming event fires this entry; a different type would attach
        // the listener to a different interaction.
        EventTrigger.Entry entry = new EventTrigger.Entry { eventID = EventTriggerType.PointerUp };
        entry.callback.AddListener(listener);
        // The entry takes effect only once it is in triggers; no existing entry for the same event
        // is looked up or merged.
        eventTrigger.triggers.Add(entry);
    }

    /// <summary>
    /// 添加指针按下回调
    /// </summary>
    /// <param name="eventTrigger">事件触发器</param>
    /// <param name="listener">Event listener</param>
    public static void AddPointerDown(this EventTrigger eventTrigger, UnityAction<BaseEventData> listener)
    {
        EventTrigger.Entry entry = new EventTrigger.Entry { eventID = EventTriggerType.PointerDown };
        entry.callback.AddListener(listener);
        eventTrigger.triggers.Add(entry);
    }

    /// <summary>
    /// 添加开始拖拽回调
    /// </summary>
    /// <param name="eventTrigger">事件触发器</param>
    /// <param name="listener">Event listener</param>
    public static void AddBeginDrag(this EventTrigger eventTrigger, UnityAction<BaseEventData> listener)
    {
        // BeginDrag, Drag and EndDrag are registered by separate methods, so handling a whole drag
        // needs all three.
        EventTrigger.Entry entry = new EventTrigger.Entry { eventID = EventTriggerType.BeginDrag };
        entry.callback.AddListener(listener);
        eventTrigger.triggers.Add(entry);
    }

    /// <summary>
    /// 添加结束拖拽回调
    /// </summary>
    /// <param name="eventTrigger">事件触发器</param>
    /// <param name="listener">Event listener</param>
    public static void AddEndDrag(this EventTrigger eventTrigger, UnityAction<BaseEventData> listener)
    {
        EventTrigger.Entry entry = new EventTrigger.Entry { eventID = EventTriggerType.EndDrag };
        entry.callback.AddListener(listener);
        eventTrigger.triggers.Add(entry);
    }

    /// <summary>
    /// 添加拖拽中回调
    /// </summary>
    /// <param name="eventTrigger">事件触发器</param>
    /// <param name="listener">Event listener</param>
    public static void AddOnDrag(this EventTrigger eventTrigger, UnityAction<BaseEventData> listener)
    {
        EventTrigger.Entry entry = new EventTrigger.Entry { eventID = EventTriggerType.Drag };
        entry.callback.AddListener(listener);
        eventTrigger.triggers.Add(entry);
    }

    /// <summary>
    /// 添加指针进入回调
    /// </summary>
    /// <param name="eventTrigger">事件触发器</param>
    /// <param name="listener">Event listener</param>
    public static void AddOnEnter(this EventTrigger eventTrigger, UnityAction<BaseEventData> listener)
    {
        // Enter and exit are reported separately, so hover handling needs both this and AddOnExit.
        EventTrigger.Entry entry = new EventTrigger.Entry { eventID = EventTriggerType.PointerEnter };
        entry.callback.AddListener(listener);
        eventTrigger.triggers.Add(entry);
    }

    /// <summary>
    /// 添加指针离开回调
    /// </summary>
    /// <param name="eventTrigger">事件触发器</param>
    /// <param name="listener">Event listener</param>
    public static void AddOnExit(this EventTrigger eventTrigger, UnityAction<BaseEventData> listener)
    {
        EventTrigger.Entry entry = new EventTrigger.Entry { eventID = EventTriggerType.PointerExit };
        entry.callback.AddListener(listener);
        eventTrigger.triggers.Add(entry);
    }
}
