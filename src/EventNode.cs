using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 作用:逻辑用的事件触发中心，通过此组件进行事件广播和监听。与EventNodeThreadSafety同一设计，但在主线程上立即派发:
/// SendEvent先交给本节点按优先级排好的监听者，第一个返回true的监听者结束派发；无人处理时再按优先级转给挂在本节点上的子节点。
/// </summary>
public class EventNode : MonoBehaviour
{
    //事件
    protected Dictionary<int, List<IEventListener>> mListeners = new Dictionary<int, List<IEventListener>>();
    //子节点，按优先级从高到低
    protected List<EventNode> mEventNodes = new List<EventNode>();

    //Valid if both the game object and component's script are activated
    public virtual bool IsValid
    {
        get
        {
            return gameObject.activeSelf && gameObject.activeInHierarchy && enabled;
        }
    }

    //---Event processing

    /// <summary>
    /// 添加事件监听。 The new listener goes after every listener of equal or higher priority, as in
    /// EventNodeThreadSafety.
    /// </summary>
    public void AttachEventListener(int id, IEventListener listener)
    {
        if (listener == null)
        {
            return;
        }
        List<IEventListener> list;
        if (!mListeners.TryGetValue(id, out list))
        {
            list = new List<IEventListener>();
            mListeners[id] = list;
        }
        int index = 0;
        for (int i = 0; i < list.Count; i++)
        {
            if (listener.EventProority > list[i].EventProority)
            {
                break;
            }
            index++;
        }
        list.Insert(index, listener);
    }

    public void AttachEventListener(ushort[] ids, IEventListener listener)
    {
        for (int i = 0; i < ids.Length; i++)
        {
            AttachEventListener(ids[i], listener);
        }
    }

    public void AttachEventListener(Enum id, IEventListener listener)
    {
        AttachEventListener(Convert.ToInt32(id), listener);
    }

    /// <summary>
    /// 移除事件监听 (the first occurrence only)
    /// </summary>
    public void DetachEventListener(int id, IEventListener listener)
    {
        List<IEventListener> list;
        if (mListeners.TryGetValue(id, out list))
        {
            list.Remove(listener);
        }
    }

    public void DetachEventListener(ushort[] ids, IEventListener listener)
    {
        for (int i = 0; i < ids.Length; i++)
        {
            DetachEventListener(ids[i], listener);
        }
    }

    public void DetachEventListener(Enum id, IEventListener listener)
    {
        DetachEventListener(Convert.ToInt32(id), listener);
    }

    /// <summary>
    /// 添加子节点: events this node's listeners leave unhandled are passed on to it. A node that is
    /// also an IEventListener is ordered by its EventProority, others count as 0.
    /// </summary>
    public void AttachEventNode(EventNode node)
    {
        if (node == null)
        {
            return;
        }
        int index = 0;
        for (int i = 0; i < mEventNodes.Count; i++)
        {
            if (NodePriority(node) > NodePriority(mEventNodes[i]))
            {
                break;
            }
            index++;
        }
        mEventNodes.Insert(index, node);
    }

    public void DetachEventNode(EventNode node)
    {
        mEventNodes.Remove(node);
    }

    private static int NodePriority(EventNode node)
    {
        IEventListener listener = node as IEventListener;
        return listener != null ? listener.EventProority : 0;
    }

    /// <summary>
    /// 发送事件
    /// </summary>
    public void SendEvent(int id, object param1 = null, object param2 = null)
    {
        DispatchEvent(id, param1, param2);
    }

    public void SendEvent(Enum id, object param1 = null, object param2 = null)
    {
        DispatchEvent(Convert.ToInt32(id), param1, param2);
    }

    /// <summary>
    /// 处理事件。 Events reaching a node that is inactive or disabled are dropped and report false.
    /// Listeners and child nodes are walked over a copy, so a handler may attach or detach.
    /// </summary>
    protected bool DispatchEvent(int id, object param1, object param2)
    {
        if (!IsValid)
        {
            return false;
        }
        List<IEventListener> list;
        if (mListeners.TryGetValue(id, out list) && list.Count > 0)
        {
            IEventListener[] listeners = list.ToArray();
            for (int i = 0; i < listeners.Length; ++i)
            {
                if (listeners[i].HandleEvent(id, param1, param2))
                {
                    return true;
                }
            }
        }
        if (mEventNodes.Count > 0)
        {
            EventNode[] nodes = mEventNodes.ToArray();
            for (int i = 0; i < nodes.Length; ++i)
            {
                if (nodes[i] != null && nodes[i].DispatchEvent(id, param1, param2))
                {
                    return true;
                }
            }
        }
        return false;
    }
}
