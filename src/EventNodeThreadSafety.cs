/*
 * Unity component that routes integer-keyed events to IEventListener objects. AttachEventListener,
 * DetachEventListener and SendEvent only enqueue requests under a lock, so they can be called from
 * any thread. Update runs on the main thread and first applies the queued listener changes, then
 * dispatches the queued events. Each event id keeps a list ordered by EventProority, highest
 * first, and dispatch stops at the first listener that reports the event handled. Only the two
 * queues are locked: mListeners is read and changed without a lock, by Update and by the Now
 * methods.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 作用:逻辑用的事件触发中心，通过此组件进行事件广播和监听，区别于UI的事件系统，此事件系统同时只能响应一个IEventListener
/// </summary>
public class EventNodeThreadSafety : MonoBehaviour
{
  /// <summary>
  /// A queued listener change. When addOrRoRemove is true the listener is attached; when it is
  /// false the listener is detached.
  /// </summary>
  protected class ListenerPack
  {
    public int id;                    //id
    public IEventListener eventNode;  //监听者
    public bool addOrRoRemove;        //添加还是删除
    public ListenerPack(int _id, IEventListener nod, bool addorRe)
    {
      id = _id;
      eventNode = nod;
      addOrRoRemove = addorRe;
    }
  }

  private class EventSendPack
  {
    public int id;
    public object param1;
    public object param2;
    public EventSendPack(int _id, object _param1, object _param2)
    {
      id = _id;
      param1 = _param1;
      param2 = _param2;
    }
  }

  //添加、删除请求
  protected Queue<ListenerPack> mNodeToUpdate = new Queue<ListenerPack>();
  //事件
  protected Dictionary<int, List<IEventListener>> mListeners = new Dictionary<int, List<IEventListener>>();
  //事件广播
  private Queue<EventSendPack> mEventSendToUpdate = new Queue<EventSendPack>();

  //Update update process, process the list of events
  private void Update()
  {
    // The OnUpdate hook runs before any queued change or event is handled this frame.
    OnUpdate();
    lock (mNodeToUpdate)
    {
      while (mNodeToUpdate.Count != 0)
      {
        ListenerPack lsp = mNodeToUpdate.Dequeue();

        if (lsp.addOrRoRemove)
        {
          AttachEventListenerNow(lsp.id, lsp.eventNode);
        }
        else
        {
          DetachEventListenerNow(lsp.id, lsp.eventNode);
        }
      }
    }

    // Listener changes are applied before events. A listener queued in the same frame as an event
    // therefore receives it, whichever call came first. The lock is held during dispatch, and C#
    // locks are reentrant, so a handler that calls SendEvent on this thread adds to this queue and
    // the loop delivers that event this frame.
    lock (mEventSendToUpdate)
    {
      while (mEventSendToUpdate.Count != 0)
      {
        EventSendPack lspSend = mEventSendToUpdate.Dequeue();
        DispatchEvent(lspSend.id, lspSend.param1, lspSend.param2);
      }
    }
  }

  public virtual void OnUpdate() {

  }

  //Valid if both the game object and component's script are activated
  public virtual bool IsValid
  {
    // Note activeInHierarchy returns true when the components gameobject 
    // is in the hiearchy and the hierarchy is active  
    // (The game object may not be directly active)
    get
    {
      return gameObject.activeSelf && gameObject.activeInHierarchy && enabled;
    }
  }

  //---Event processing

  /// <summary>
  /// 添加事件监听
  /// </summary>
  public void AttachEventListener(int id, IEventListener listener)
  {
    lock (mNodeToUpdate)
    {
      mNodeToUpdate.Enqueue(new ListenerPack(id, listener, true));
    }
  }

  /// <summary>
  /// 立即添加事件
  /// </summary>
  public bool AttachEventListenerNow(int id, IEventListener listener)
  {
    bool ret = false;
    // A null listener is rejected with false. When it comes through the queued
    // AttachEventListener, that result is discarded.
    if (listener != null)
    {
      // Nothing checks for duplicates, so the same listener can be inserted more than once.
      if (!mListeners.ContainsKey(id))
      {
        mListeners[id] = new List<IEventListener>();
        mListeners[id].Add(listener);
      }
      else
      {
        // Finds the first listener with strictly lower priority and inserts before it, so the
        // order stays descending and ties keep arrival order. For example, with priorities [5,3],
        // adding 4 gives index 1 and [5,4,3]; adding another 5 also gives index 1, after the
        // existing 5.
        int index = 0;
        for (int i = 0; i < mListeners[id].Count; i++)
        {
          if (listener.EventProority > mListeners[id][i].EventProority)
          {
            break;
          }
          index++;
        }
        mListeners[id].Insert(index, listener);
      }
      ret = true;
    }
    else
    {
      ret = false;
    }

    return ret;
  }

  /// <summary>
  /// 移除事件监听
  /// </summary>
  public void DetachEventListener(int id, IEventListener listener)
  {
    lock (mNodeToUpdate)
    {
      mNodeToUpdate.Enqueue(new ListenerPack(id, listener, false));
    }
  }

  /// <summary>
  /// 立即移除事件监听
  /// </summary>
  /// <returns>The event listener now.</returns>
  /// <param name="id">Identifier.</param>
  /// <param name="listener">Listener.</param>
  public bool DetachEventListenerNow(int id, IEventListener listener)
  {
    if (mListeners.ContainsKey(id) && mListeners[id].Contains(listener))
    {
      // List.Remove drops only the first match, so a listener attached twice must be detached
      // twice. An emptied list stays in the dictionary.
      mListeners[id].Remove(listener);
      return true;
    }

    return false;
  }


  /// <summary>
  /// 发送事件
  /// </summary>
  public void SendEvent(int id, object param1 = null, object param2 = null)
  {
    lock (mEventSendToUpdate)
    {
      mEventSendToUpdate.Enqueue(new EventSendPack(id, param1, param2));
    }
  }

  protected bool DispatchEvent(int key, object param1, object param2)
  {
    return TriggerEvent(key, param1, param2);
  }

  /// <summary>
  /// 处理事件
  /// </summary>    
  private bool TriggerEvent(int id, object param1, object param2)
  {
    bool processed = false;
    // When the GameObject or component is inactive, the event is dropped: Update has already
    // dequeued it and nothing puts it back.
    if (IsValid)
    {
      if (mListeners.ContainsKey(id))
      {
        List<IEventListener> eventListenerList = mListeners[id];

        for (int i = 0; i < eventListenerList.Count; ++i)
        {
          // Listeners run in priority order; the first to return true consumes the event and later
          // ones are not called.
          if (eventListenerList[i].HandleEvent(id, param1, param2))
          {
            return true;
          }
        }
      }
      else
      {
        processed = false;
      }
    }
    else
    {
      processed = false;
    }
    return processed;
  }

  /// <summary>
  /// Clears all listeners and pending requests without taking the queue locks.
  /// </summary>
  public virtual void OnApplicationQuit()
  {
    mListeners.Clear();
    mNodeToUpdate.Clear();
    mEventSendToUpdate.Clear();
  }
}
