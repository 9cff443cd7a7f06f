/*
 * Holds a type, an id and a reap flag for a Unity object, and binds its Spine SkeletonGraphic when
 * AnimalInitData runs.
 */
using UnityEngine;
using Spine.Unity;

public class BiologicalBase : MonoBehaviour
{
    public BiologicalBase(BiologicaType type)
    {
        mType = type;
    }
    public SkeletonGraphic skeletonAnimation { get; set; }

    public BiologicaType mType;
    public int mOnlyId;
    public bool isReap;

    public virtual void AnimalInitData(int _onlyId, object animaState)
    {
        mOnlyId = _onlyId;
        // Looks up the graphic on the same GameObject; it stays null if none is attached.
        skeletonAnimation = GetComponent<SkeletonGraphic>();
    }
}
