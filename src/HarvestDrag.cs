/*
 * Lets the player drag a sickle icon across the map to harvest fields. A press plays a sound,
 * lifts the icon 40 units, disables map pinching and limits harvesting to the grid in the static
 * TipGridId. Dragging moves the icon under the pointer and passes the grid there to
 * PlantingfieldUICtrl.GetOneBoxState; the first hit on the tip grid unlocks every grid. Release
 * restores pinching and records daily task data, and if the tip grid was reached it collapses the
 * panel and closes the UI.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class HarvestDrag : MonoBehaviour, IBeginDragHandler, IEndDragHandler, IDragHandler ,IPointerDownHandler, IPointerUpHandler
{
    /// <summary>
    /// Static so other code can see whether a sickle drag is running; set on drag start and cleared
    /// on drag end.
    /// </summary>
    public static bool IS_DRAGGING = false;
    /// <summary>
    /// While true, only the grid in TipGridId is passed on; press and release reset it to true, and
    /// the first hit on that grid clears it.
    /// </summary>
    public static bool IS_RESTRICT_ON_HIGHLIGHT_FIELD = true;
    public static int TipGridId;

    /// <summary>
    /// Records whether the tip grid was reached during the current press, which decides whether
    /// OnPointerUp closes the UI.
    /// </summary>
    bool IsSuccess = false;
    public void OnBeginDrag(PointerEventData eventData)
    {
        IS_DRAGGING = true;
        if (TutorialModel.CurrentIndex == TutorialModel.Index_DragSickle)
        {
            TutorialModel.NextStep(TutorialSection.Limit);
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        transform.localPosition = Vector3.zero;
        IS_DRAGGING = false;
    }


    public void OnDrag(PointerEventData eventData)
    {
        // Adding minus the z of the converted point zeroes z, so (2, 5, -10) becomes (2, 5, 0).
        Vector3 postion = UnityEngine.Camera.main.ScreenToWorldPoint(eventData.position) + new Vector3(0, 0, -UnityEngine.Camera.main.ScreenToWorldPoint(eventData.position).z);
        transform.position =postion;

        if (IS_RESTRICT_ON_HIGHLIGHT_FIELD)
        {
            if (TipGridId == MapBase.GetGridIdByPos(postion))
            {
                PlantingfieldUICtrl.instance.GetOneBoxState(TipGridId);
                if (!IsSuccess)
                {
                    transform.parent.GetComponent<Image>().enabled = false;
                    IsSuccess = true;
                    IS_RESTRICT_ON_HIGHLIGHT_FIELD = false;
                }
            }
        }
        else
        {
            PlantingfieldUICtrl.instance.GetOneBoxState(MapBase.GetGridIdByPos(postion));
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        SoundMgr.Instance.PlaySound("sickle", false);
        IS_RESTRICT_ON_HIGHLIGHT_FIELD = true;
        IsSuccess = false;
        transform.localPosition = Vector3.zero;
        transform.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, 40, 0);
        MapMgr.Instance.PinchDisable();
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        MapMgr.Instance.PinchEnable();
        PlantingfieldModel.AddDailyTaskData();
        transform.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, 0, 0);
        IS_RESTRICT_ON_HIGHLIGHT_FIELD = true;
        transform.localPosition = Vector3.zero;
        if (IsSuccess)
        {
            transform.parent.parent.localScale = Vector3.zero;
            transform.parent.GetComponent<Image>().enabled = true;
            PlantingfieldUICtrl.instance.CloseUI(1);
        }
        IsSuccess = false;
    }
    public void OnEnable()
    {
        transform.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, 0, 0);
        transform.parent.GetComponent<Image>().enabled = true;
        transform.localPosition = Vector3.zero;
    }

}
