/*
 * First-in, first-out queue that threads can share: Add appends at the tail and Get takes from the
 * head, both under a lock on the same list, so items come out in the order they were added.
 */
using System.Collections.Generic;
using UnityEngine;


    public class BlockArrayList<T>
    {
        private LinkedList<T> notiQueue = new LinkedList<T>();

        public BlockArrayList()
        {
        }

        public T Get()
        {
            lock (notiQueue)
            {
                // Get never waits; on an empty queue it returns default(T), which for reference
                // types is null, the same value a queued null would give.
                if (notiQueue.Count <= 0)
                {
                    return default(T);
                }
                else
                {
                    LinkedListNode<T> notification = notiQueue.First;
                    notiQueue.RemoveFirst();
                    return notification.Value;
                }
            }
        }

        public void Add(T o)
        {
            lock (notiQueue)
            {
                notiQueue.AddLast(o);
            }
        }
    }
