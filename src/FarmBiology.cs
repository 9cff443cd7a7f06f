/*
 * Drives one farm animal's Spine UI skeleton from the status in its FarmBiologyData, and passes
 * pointer input on to subscribers. The data object must be assigned through FarmBiologyData before
 * InitSkeletonAnimator or StateChange runs, because both switch on its status.
 * InitSkeletonAnimator sets the looping pose for the current status straight away. StateChange
 * instead plays a one-off transition clip and queues the loop after it. When a skeleton is set,
 * both calls first hide the bubble particle and show it again only for a running animal whose
 * skeleton data asset is named Mussel_SkeletonData. While the particle is shown, Update keeps its
 * children scaled to the camera zoom.
 */
using System;
using System.Collections;
using UnityEngine;
using Spine.Unity;

public class FarmBiology : MonoBehaviour {
    /// <summary>
    /// Each pointer callback below invokes its matching action with this instance. A null action
    /// means nobody subscribed, and the callback then does nothing.
    /// </summary>
    public Action<FarmBiology> Event_AnimalPointerDown;
    public Action<FarmBiology> Event_AnimalPointerUp;
    public Action<FarmBiology> Event_AnimalPointerClick;
    public Action<FarmBiology> Event_AnimalPointerEnter;
    public SkeletonGraphic skeletonAnimation;
    public GameObject bulbleParticle;

    FarmBiologyData farmBiologyData;


    public FarmBiologyData FarmBiologyData {
        get {
            return farmBiologyData;
        }

        set {
            farmBiologyData = value;
        }
    }

    void Start () {
		
	}
	
	void Update () {
        if (bulbleParticle != null && bulbleParticle.activeSelf)
        {
            for (var index =0; index < bulbleParticle.transform.childCount;index++)
            {
                // Scale follows the camera's orthographic size and is recomputed every frame for
                // every child. For example, size 7 gives 7 / 3.5 = 2.
                bulbleParticle.transform.GetChild(index).transform.localScale = Vector3.one * AppMgr.Instance.mainCamera.orthographicSize / 3.5f;
            }
        }
    }

    /// <summary>
    /// Waits through a zero-second yield. Then, if the status is still IDLE, it clears track 0 and
    /// loops feed in its place.
    /// </summary>
    IEnumerator HandleTrackEntryDelegate()
    {
        yield return Yielders.GetWaitForSeconds(0);
        if (farmBiologyData.BiologyCurrenStatus == RALREREL.Biological_status.BIOLOGICAL_STATUS_IDLE)
        {
            skeletonAnimation.AnimationState.ClearTrack(0);
            skeletonAnimation.AnimationState.SetAnimation(0, "feed", true);
        }
    }

    public void StateChange()
    {
        // Without a skeleton nothing changes, not even the particle.
        if (skeletonAnimation != null)
        {
            if (bulbleParticle != null)
            {
                bulbleParticle.gameObject.SetActive(false);
            }
            switch (farmBiologyData.BiologyCurrenStatus)
            {
                case RALREREL.Biological_status.BIOLOGICAL_STATUS_RUNNING:
                    if (bulbleParticle != null && skeletonAnimation.skeletonDataAsset.name == "Mussel_SkeletonData")
                    {
                        bulbleParticle.gameObject.SetActive(true);
                    }
                    //避免直接反转
                    skeletonAnimation.AnimationState.SetAnimation(0, "stand up", false);
                    // Queued on the same track, so feed loops once stand up has finished rather
                    // than cutting it off.
                    skeletonAnimation.AnimationState.AddAnimation(0, "feed", true, 0f);
                    break;
                case RALREREL.Biological_status.BIOLOGICAL_STATUS_REAP:
                    if (bulbleParticle != null && skeletonAnimation.skeletonDataAsset.name == "Mussel_SkeletonData")
                    {
                        bulbleParticle.gameObject.SetActive(false);
                    }
                    StopCoroutine(HandleTrackEntryDelegate());
                    skeletonAnimation.AnimationState.SetAnimation(0, "full", true);
                    break;
                case RALREREL.Biological_status.BIOLOGICAL_STATUS_IDLE:
                    if (bulbleParticle != null && skeletonAnimation.skeletonDataAsset.name == "Mussel_SkeletonData")
                    {
                        bulbleParticle.gameObject.SetActive(false);
                    }
                    // Sit down plays once and idle loops after it, the reverse of the running
                    // transition.
                    skeletonAnimation.AnimationState.SetAnimation(0, "sit down", false);
                    skeletonAnimation.AnimationState.AddAnimation(0, "idle", true, 0f);
                    break;
            }
        }
    }

    public void InitSkeletonAnimator()
    {
        if (skeletonAnimation != null)
        {
            if (bulbleParticle != null)
            {
                bulbleParticle.gameObject.SetActive(false);
            }
            // Initialize(true) rebuilds the skeleton and its animation state before the status
            // pose is applied.
            skeletonAnimation.Initialize(true);
            switch (farmBiologyData.BiologyCurrenStatus)
            {
                case RALREREL.Biological_status.BIOLOGICAL_STATUS_IDLE:
                    if (bulbleParticle != null && skeletonAnimation.skeletonDataAsset.name == "Mussel_SkeletonData")
                    {
                        bulbleParticle.gameObject.SetActive(false);
                    }
                    // A random track time between 0 and 1 starts each animal's loop at a different
                    // point, so several animals in the same status do not move in step.
                    skeletonAnimation.AnimationState.SetAnimation(0, "idle", true).trackTime = UnityEngine.Random.Range(0f,1f);
                    break;
                case RALREREL.Biological_status.BIOLOGICAL_STATUS_RUNNING:
                    if (bulbleParticle != null && skeletonAnimation.skeletonDataAsset.name == "Mussel_SkeletonData")
                    {
                        bulbleParticle.gameObject.SetActive(true);
                    }
                    skeletonAnimation.AnimationState.ClearTrack(0);
                    skeletonAnimation.AnimationState.SetAnimation(0, "feed", true).trackTime = UnityEngine.Random.Range(0f,1f);
                    break;
                case RALREREL.Biological_status.BIOLOGICAL_STATUS_REAP:
                    if (bulbleParticle != null && skeletonAnimation.skeletonDataAsset.name == "Mussel_SkeletonData")
                    {
                        bulbleParticle.gameObject.SetActive(false);
                    }
                    // Reap loops full directly, with no random offset and no transition clip.
                    skeletonAnimation.AnimationState.SetAnimation(0, "full", true);
                    break;
            }
        }
        
        
    }

    /// <summary>
    /// Hides only the particle and leaves the animation untouched.
    /// </summary>
    public void closeParticle()
    {
        if (bulbleParticle != null)
        {
            bulbleParticle.gameObject.SetActive(false);
        }
    }

    public void OnAnimalPointerDown()
    {
        if (Event_AnimalPointerDown != null)
        {
            Event_AnimalPointerDown(this);
        }
    }

    public void OnAnimalPointerUp()
    {
        if (Event_AnimalPointerUp != null)
        {
            Event_AnimalPointerUp(this);
        }
    }

    public void OnAnimalPointerClick()
    {
        if (Event_AnimalPointerClick != null)
        {
            Event_AnimalPointerClick(this);
        }
    }

    public void OnAnimalPointerEnter()
    {
        if (Event_AnimalPointerEnter != null)
        {
            Event_AnimalPointerEnter(this);
        }
    }
}
