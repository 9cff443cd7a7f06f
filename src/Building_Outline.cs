/*
 * Base for buildings that can be highlighted. Show and hide register the GameObject with
 * OutlinePostEffect and keep isOutlined in step with it.
 */
using UnityEngine;

public abstract class Building_Outline : BuildingBase
{
    protected bool isOutlined;

    public Building_Outline(BuildingType type) : base(type)
    {
    }

    public virtual void ShowOutline()
    {
        OutlinePostEffect.AddTarget(gameObject);
        isOutlined = true;
    }

    public virtual void HideOutline()
    {
        OutlinePostEffect.RemoveTarget(gameObject);
        isOutlined = false;
    }
}
