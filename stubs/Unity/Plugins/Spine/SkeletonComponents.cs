// Stand-in for spine-unity's components: they hold a skeleton and an animation state that the loop advances.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Spine.Unity
{
    public class SkeletonDataAsset : ScriptableObject
    {
        SkeletonData data;

        /// <summary>
        /// No skeleton file is read: the asset lazily makes one empty SkeletonData and keeps it,
        /// where spine-unity's asset parses its skeleton data; both Initialize methods compare
        /// against this one instance to decide whether to rebuild.
        /// </summary>
        internal SkeletonData Data { get { return data ?? (data = new SkeletonData()); } }
    }

    // Advances the animation states of the live skeleton components once per frame (Host.FrameHooks).
    internal static class SkeletonLoop
    {
        static readonly List<Behaviour> owners = new List<Behaviour>();

        static SkeletonLoop() { Host.FrameHooks += Update; }

        internal static void Add(Behaviour owner) { owners.Add(owner); }

        static void Update()
        {
            float dt = Time.deltaTime;
            foreach (var owner in owners.ToArray())
            {
                if (owner == null) { owners.Remove(owner); continue; }
                if (!owner.enabled || !owner.gameObject.IsLive) continue;
                var state = owner is SkeletonAnimation ? ((SkeletonAnimation)owner).state : ((SkeletonGraphic)owner).AnimationState;
                if (state != null) state.Update(dt);
            }
        }
    }

    public class SkeletonRenderer : MonoBehaviour
    {
        public SkeletonDataAsset skeletonDataAsset;
        public Skeleton skeleton = new Skeleton(new SkeletonData());

        public Skeleton Skeleton { get { return skeleton; } }

        // Rebuilds the skeleton from skeletonDataAsset (always when overwrite is set).
        public virtual void Initialize(bool overwrite)
        {
            if (!overwrite && skeleton != null && skeletonDataAsset != null && skeleton.Data == skeletonDataAsset.Data) return;
            skeleton = new Skeleton(skeletonDataAsset != null ? skeletonDataAsset.Data : new SkeletonData());
        }
    }

    public class SkeletonAnimation : SkeletonRenderer
    {
        public AnimationState state;
        public bool loop;

        public SkeletonAnimation()
        {
            state = new AnimationState(skeleton.Data);
            // Registering in the constructor puts every instance in SkeletonLoop's list, while
            // spine-unity's SkeletonAnimation advances its own state from its Update.
            SkeletonLoop.Add(this);
        }

        public AnimationState AnimationState { get { return state; } }

        public string AnimationName
        {
            get
            {
                var e = state == null ? null : state.GetCurrent(0);
                return e == null ? null : e.Animation.Name;
            }
            set
            {
                if (value == AnimationName) return;
                if (string.IsNullOrEmpty(value)) state.ClearTrack(0);
                else state.SetAnimation(0, value, loop);
            }
        }

        public override void Initialize(bool overwrite)
        {
            var old = skeleton;
            base.Initialize(overwrite);
            if (skeleton != old) state = new AnimationState(skeleton.Data);
        }
    }

    public class SkeletonGraphic : MaskableGraphic
    {
        public SkeletonDataAsset skeletonDataAsset;
        Skeleton skeleton = new Skeleton(new SkeletonData());
        AnimationState state;

        public SkeletonGraphic()
        {
            state = new AnimationState(skeleton.Data);
            SkeletonLoop.Add(this);
        }

        public AnimationState AnimationState { get { return state; } }

        public void Initialize(bool overwrite)
        {
            if (!overwrite && skeletonDataAsset != null && skeleton.Data == skeletonDataAsset.Data) return;
            skeleton = new Skeleton(skeletonDataAsset != null ? skeletonDataAsset.Data : new SkeletonData());
            state = new AnimationState(skeleton.Data);
        }
    }
}
