/*
 * A UIWrapContent for the planting panel. It wires each newly created child's TintFieldImageButton
 * and raises Event_DownOnePlanting after the base scroll pointer-down handling.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System;

public class UIWrapContentField : UIWrapContent
{
    public Action Event_DownOnePlanting;
    public Action Event_DragOnePlanting;
    public Action Event_UpOnePlanting;

    protected override GameObject AddChild(GameObject goPrefab, Transform parent)
    {
        GameObject newGo = base.AddChild(goPrefab, parent);
        TintFieldImageButton imageBtn = newGo.GetComponent<TintFieldImageButton>();
        // The child itself is the button's home slot. The scroll view's WorkingArea is where a
        // pulled-out item is moved, and the child's Image is the part that moves.
        imageBtn.SelfParentParent = newGo.transform;
        imageBtn.DragParent = scrollRect.transform.Find("WorkingArea");
        imageBtn.TagertGameObject = newGo.transform.Find("Image");
        return newGo;
    }

    public override void OnScrollPointerDown(BaseEventData eventData)
    {
        base.OnScrollPointerDown(eventData);
        if (Event_DownOnePlanting != null)
        {
            Event_DownOnePlanting();
        }
    }
}
