// Stand-in for the Spine runtime (as modified by the game): animation state, track entries, skeleton data.
using System.Collections.Generic;
using UnityEngine;

namespace Spine
{
    public delegate void TrackEntryDelegate(TrackEntry trackEntry);

    // The game's addition: told the object and the follow-up animation name when an entry completes.
    public delegate void CompleteGameObjectDelegate(GameObject animationObject, string nextAnimationName);

    public class Animation
    {
        public Animation(string name, float duration) { Name = name; Duration = duration; }

        public string Name { get; private set; }

        public float Duration { get; set; }
    }

    public class ExposedList<T> : List<T> { }

    public class SkeletonData
    {
        public readonly ExposedList<Animation> Animations = new ExposedList<Animation>();

        // Unknown names give an animation of one second.
        public Animation FindAnimation(string animationName)
        {
            foreach (var a in Animations) if (a.Name == animationName) return a;
            return new Animation(animationName, 1f);
        }
    }

    public class Skeleton
    {
        public float r = 1f, g = 1f, b = 1f, a = 1f;

        public Skeleton(SkeletonData data) { Data = data; }

        public SkeletonData Data { get; private set; }
    }

    public class TrackEntry
    {
        public float trackTime, animationEnd, timeScale = 1f;
        internal float delay;
        public bool loop;
        internal bool completedOnce;

        public Animation Animation { get; internal set; }

        public bool Loop { get { return loop; } set { loop = value; } }

        public float TrackTime { get { return trackTime; } set { trackTime = value; } }

        public float AnimationEnd { get { return animationEnd; } set { animationEnd = value; } }

        public float TimeScale { get { return timeScale; } set { timeScale = value; } }

        // Members the game's modified runtime adds.
        public string NextAniamtionName;
        public GameObject AnimationObject;
        public event CompleteGameObjectDelegate CompleteGameObject;

        public event TrackEntryDelegate Complete;

        internal void OnComplete()
        {
            completedOnce = true;
            if (Complete != null) Complete(this);
            if (CompleteGameObject != null) CompleteGameObject(AnimationObject, NextAniamtionName);
        }
    }

    // Tracks of entries; Update (from the skeleton components on the loop) advances them.
    public class AnimationState
    {
        readonly SkeletonData data;
        readonly Dictionary<int, TrackEntry> current = new Dictionary<int, TrackEntry>();
        readonly Dictionary<int, List<TrackEntry>> queued = new Dictionary<int, List<TrackEntry>>();

        public AnimationState(SkeletonData data) { this.data = data; }

        TrackEntry NewEntry(string animationName, bool loop, float delay)
        {
            var anim = data.FindAnimation(animationName);
            return new TrackEntry { Animation = anim, animationEnd = anim.Duration, loop = loop, delay = delay };
        }

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            var e = NewEntry(animationName, loop, 0f);
            current[trackIndex] = e;
            queued.Remove(trackIndex);
            return e;
        }

        // With delay <= 0 the entry starts when the one before it completes (plus delay); else delay seconds after it started.
        public TrackEntry AddAnimation(int trackIndex, string animationName, bool loop, float delay)
        {
            var e = NewEntry(animationName, loop, delay);
            if (!current.ContainsKey(trackIndex)) current[trackIndex] = e;
            else
            {
                List<TrackEntry> list;
                if (!queued.TryGetValue(trackIndex, out list)) queued[trackIndex] = list = new List<TrackEntry>();
                list.Add(e);
            }
            return e;
        }

        public TrackEntry GetCurrent(int trackIndex)
        {
            TrackEntry e;
            return current.TryGetValue(trackIndex, out e) ? e : null;
        }

        public void ClearTrack(int trackIndex)
        {
            current.Remove(trackIndex);
            queued.Remove(trackIndex);
        }

        public void Update(float delta)
        {
            foreach (var track in new List<int>(current.Keys))
            {
                TrackEntry e;
                if (!current.TryGetValue(track, out e)) continue;
                float before = e.trackTime;
                e.trackTime += delta * e.timeScale;
                float end = e.animationEnd;
                if (end > 0f)
                {
                    if (e.loop)
                    {
                        // Once per loop passed (trackTime set by the game moves the start, not the count).
                        int passed = (int)(e.trackTime / end) - (int)(before / end);
                        for (int i = 0; i < passed && current.ContainsKey(track) && current[track] == e; i++) e.OnComplete();
                    }
                    else if (before < end && e.trackTime >= end) e.OnComplete();
                }
                else if (!e.completedOnce && e.trackTime > before) e.OnComplete();
                if (!current.ContainsKey(track) || current[track] != e) continue;
                List<TrackEntry> list;
                if (!queued.TryGetValue(track, out list) || list.Count == 0) continue;
                var next = list[0];
                if (next.delay > 0f ? e.trackTime >= next.delay : e.completedOnce && e.trackTime >= end + next.delay)
                {
                    list.RemoveAt(0);
                    current[track] = next;
                }
            }
        }
    }
}

// spine-unity's Skeleton.SetColor, in the global namespace: Building_Factory.cs calls it with neither
// `using Spine` nor `using Spine.Unity`, and one class here serves every caller without ambiguity.
public static class SkeletonExtensions
{
    public static void SetColor(this Spine.Skeleton skeleton, Color color)
    {
        skeleton.r = color.r;
        skeleton.g = color.g;
        skeleton.b = color.b;
        skeleton.a = color.a;
    }
}
