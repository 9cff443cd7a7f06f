/*
 * Lets the player push the achievement banner upward. Starting a drag raises
 * Event_OnAchievementPromptDrag, and the banner then follows the pointer's world y. Ending the
 * drag tweens it back to anchored position (0, 66) in 0.3 s.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;
using System;

public class AchievementPromptDrag : MonoBehaviour, IBeginDragHandler, IEndDragHandler, IDragHandler{

    private Vector3 startPos;

    public Action Event_OnAchievementPromptDrag;

    public void OnBeginDrag(PointerEventData eventData)
    {
        startPos = eventData.position;
        if (Event_OnAchievementPromptDrag != null) {
            Event_OnAchievementPromptDrag();
        }
    }

    public void OnDrag(PointerEventData eventData)
    {

        // Only pointer positions above the drag's start move the banner.
        if (eventData.position.y > startPos.y)
        {
            transform.GetComponent<RectTransform>().position = new Vector3(transform.position.x, AppMgr.Instance.mainCamera.ScreenToWorldPoint(Input.mousePosition).y, transform.position.z);
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        transform.GetComponent<RectTransform>().DOAnchorPos( new Vector2(0,66),0.3f);
    }
    
}
