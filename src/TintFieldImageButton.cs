/*
 * Lets the player press a planting item in a scrolling panel, pull it out vertically, and drag it
 * over grid cells. Every instance shares the static flags. StartOperation is a lock taken on
 * pointer down or drag begin and released only by the instance whose selfAction is set, so one
 * button handles a gesture at a time. OnPointerDown shows a tip and raises the item. OnDrag first
 * watches for a vertical pull out of the panel, then moves the item and calls ChangeOneBoxState
 * for the grid under the pointer. OnPointerUp and OnEnable return the item to its slot and reset
 * the flags.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;
using QUABEVEX;

public class TintFieldImageButton : MonoBehaviour, IBeginDragHandler, IEndDragHandler, IDragHandler, IPointerDownHandler,IPointerUpHandler
{
    public static int TipGridId;
    public static bool IsPointDown;
    public static bool StartDragOutPanel;
    public static bool StartDragGesture;
   
	public bool IsLock=true;
    public static GameObject TipXianShi;
   
	public static GameObject TipLock;
    public static bool StartOperation;
    public bool selfAction;
    
    public Transform DragParent;
    public Transform SelfParentParent;
    public Transform TagertGameObject;
    public int KeyValue;
    private int selfstate;
    /// <summary>
    /// While true, OnDrag acts only on grid TipGridId. It is lifted after that box reports full and
    /// restored on pointer up and on enable.
    /// </summary>
    public static bool IS_RESTRICT_ON_HIGHLIGHT_FIELD = true;
    private bool diamondUI;
    private bool IsSuccess;
    
   
    public void OnBeginDrag(PointerEventData eventData)
    {
		// The tutorial step advances even when another button holds the lock.
		if(TutorialModel.CurrentIndex == TutorialModel.Index_DragPlanting)
		{
			TutorialModel.NextStep(TutorialSection.Limit);
		}
        if (StartOperation)
        {
            return;
        }
        selfAction = true;
        StartOperation = true;
        StartDragGesture = true;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (selfAction)
        {
            StartOperation = false;
            selfAction = false;
        }
        // Restores the wrap item's DragResponse, which the pull-out in OnDrag turns off.
        this.GetComponent<UIWrapContentItem>().DragResponse = true;
        diamondUI = false;
        IsPointDown = false;
        StartDragGesture = false;
  
    }


   
    public void OnDrag(PointerEventData eventData)
    {
        if (!selfAction)
        {
            return;
        }
		// Instances with IsLock false never move; their press only shows the TipLock panel.
		if(IsLock)
		{
        // diamondUI is set once the item has snapped back after a successful drop, so later frames
        // of the same drag stop moving it.
        if (StartDragOutPanel && !diamondUI)
        {
            // Adding the negated world z puts the item at z 0: a world point (3, 2, -10) becomes
            // (3, 2, 0).
            TagertGameObject.position = Camera.main.ScreenToWorldPoint(eventData.position) + new Vector3(0, 0, -Camera.main.ScreenToWorldPoint(eventData.position).z);
            if (IS_RESTRICT_ON_HIGHLIGHT_FIELD)
            {
                RaycastHit2D[] hit;
                int hitGridId = 0;
                // Only colliders on the Building layer within 100 units are hit. The first hit's
                // parent object name must be an integer grid id, and hitGridId stays 0 when
                // nothing is hit.
                hit = Physics2D.RaycastAll(Camera.main.ScreenToWorldPoint(Input.mousePosition),Vector3.forward, 100, 1 << LayerMask.NameToLayer("Building"));
                for (int i = 0; i < hit.Length; i++)
                {
                    if (hit[i].transform != null)
                    {
                        hitGridId = int.Parse(hit[i].transform.parent.gameObject.name);
                        break;
                    }
                }

                if (TipGridId == hitGridId)
                {
                    // selfstate comes back from ChangeOneBoxState. A value of 1 while the field is
                    // not yet full snaps the item home and ends the gesture through
                    // OnPointerUp(null). After that, OnDrag returns early because selfAction is
                    // cleared.
                    bool isFull = PlantingfieldUICtrl.instance.ChangeOneBoxState(TipGridId, KeyValue, out selfstate);
                    if ( selfstate == 1 && !isFull)
                    {
                        diamondUI = true;
                        TagertGameObject.localScale = Vector3.one;
                        TagertGameObject.SetParent(SelfParentParent, false);
                        TagertGameObject.GetComponent<RectTransform>().localPosition = Vector3.zero;
                        TagertGameObject.GetComponent<RectTransform>().anchoredPosition = Vector3.zero;
                        OnPointerUp(null);
                    }
                    // On the first full report, the viewport image is made transparent and
                    // IsSuccess is set so OnPointerUp closes the planting UI. The restriction is
                    // also dropped, so the rest of the drag can affect any grid.
                    if (isFull && !IsSuccess)
                    {
                        DragParent.parent.Find("Viewport").GetComponent<Image>().color = new Color(1, 1, 1, 0);
                        IsSuccess = true;
                        IS_RESTRICT_ON_HIGHLIGHT_FIELD = false;
                    }
                }
            }
            else
            {
                RaycastHit2D[] hit;
                int hitGridId = 0;
                hit = Physics2D.RaycastAll(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector3.forward, 100, 1 << LayerMask.NameToLayer("Building"));
                for (int i = 0; i < hit.Length; i++)
                {
                    if (hit[i].transform != null)
                    {
                        hitGridId = int.Parse(hit[i].transform.parent.gameObject.name);
                        break;
                    }
                }
				// Without the restriction, every drag frame passes the grid under the pointer to
				// ChangeOneBoxState, including 0 when nothing is hit.
				PlantingfieldUICtrl.instance.ChangeOneBoxState(hitGridId, KeyValue,out selfstate);

            }
        }

        if (!StartDragOutPanel)
        {

            // A sideways move of more than 100 pixels before the pull-out rebases pressPosition
            // once per gesture, so the vertical test then measures from the new point. Example:
            // pressed at (0, 0) and moved to (120, 30), the item leaves the panel only when y
            // reaches 80 or -20.
            if (Mathf.Abs(eventData.pressPosition.x - eventData.position.x) > 100 && !IsPointDown)
            {
                IsPointDown = true;
                eventData.pressPosition = eventData.position;
            }
            if (Mathf.Abs(eventData.pressPosition.y - eventData.position.y) >= 50)
            {
                TagertGameObject.SetParent(DragParent);

                // Every other active button's item is returned to its own slot, so only this one
                // is outside the panel.
                TintFieldImageButton[] others = GameObject.FindObjectsOfType<TintFieldImageButton>();
                foreach (var image in others)
                {
                    if (image != this)
                    {
                        image.TagertGameObject.localScale = Vector3.one;
                        image.TagertGameObject.SetParent(image.SelfParentParent, false);
                        image.TagertGameObject.GetComponent<RectTransform>().localPosition = Vector3.zero;
                        image.TagertGameObject.GetComponent<RectTransform>().anchoredPosition = Vector3.zero;
                    }
                }
                StartDragOutPanel = true;
                this.GetComponent<UIWrapContentItem>().DragResponse = false;
                TipXianShi.SetActive(false);
            }

            // Keeps the tip following this button while the item is still in the panel.
            TipXianShi.GetComponent<LimitTipmove>().UpdateSelfPostion(this.transform.Find("Postion").transform.position);
        }
		}
    }

    public void OnPointerDown(PointerEventData eventData)
    {
            SoundMgr.Instance.PlayOneShot("UI_tap",1f);
            // The tap sound plays even when another button already holds the lock and this press
            // is ignored.
            if (StartOperation)
            {
                return;
            }
            selfAction = true;
            StartOperation = true;
            diamondUI = false;
            StartDragOutPanel = false;
            // Map pinching stays off until OnPointerUp re-enables it.
            MapMgr.Instance.PinchDisable();
        if ( TipLock != null)
        {
            TipLock.SetActive(false);
        }

        if (IsLock)
        {
            DragParent.parent.Find("Viewport").GetComponent<Image>().color = new Color(1, 1, 1, 1);
            TagertGameObject.localScale = Vector3.one * 1.1f;
            // The tip prefab is created once and shared through the static field; later presses
            // reinitialise it for this KeyValue.
            if (TipXianShi == null)
            {
                TipXianShi = Instantiate(Resources.Load("UI/PlantingfieldUI/TipLitUI2")) as GameObject;
                TipXianShi.GetComponent<TipLitUI>().InitLayOut(KeyValue);
                TipXianShi.AddComponent<LimitTipmove>();
                TipXianShi.SetActive(true);
            }
            else
            {
                TipXianShi.SetActive(true);
                TipXianShi.GetComponent<TipLitUI>().InitDater(KeyValue);
            }
            TipXianShi.transform.SetParent(PlantingfieldUICtrl.instance.transform.Find("Planting"), false);
            TipXianShi.transform.position = this.transform.Find("Postion").transform.position;

            if (PlantingfieldUICtrl.instance.KeyMount.Count > 6)
            {
                TipXianShi.GetComponent<LimitTipmove>().UpdateSelfPostion(this.transform.Find("Postion").transform.position);
            }

            TipXianShi.GetComponent<RectTransform>().localScale = Vector3.one;
            // Together with the 1.1 scale above, the pressed item sits 40 units above its slot
            // until pointer up resets both.
            TagertGameObject.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, 40, 0);
        }
        else
        {
            if (TipLock == null)
            {
                TipLock = Instantiate(Resources.Load("UI/PlantingfieldUI/TipLitUI3")) as GameObject;
                TipLock.GetComponent<LockTitle>().InitDater(KeyValue);
                TipLock.SetActive(true);
            }
            else
            {
                TipLock.SetActive(true);
                TipLock.GetComponent<LockTitle>().InitDater(KeyValue);
            }
            TipLock.transform.SetParent(PlantingfieldUICtrl.instance.transform.Find("Planting"), false);
            TipLock.transform.position = this.transform.Find("Postion").transform.position;
            if (PlantingfieldUICtrl.instance.KeyMount.Count > 6)
            {
                TipLock.GetComponent<LimitTipmove>().UpdateSelfPostion(this.transform.Find("Postion").transform.position);
            }
            TipLock.GetComponent<RectTransform>().localScale = Vector3.one;
        }
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        if (selfAction)
        {
            StartOperation = false;
            selfAction = false;
        }
        // Runs on every pointer up, including the one OnDrag triggers with a null event.
        PlantingfieldModel.AddDailyTaskData();
        MapMgr.Instance.PinchEnable();
        this.GetComponent<UIWrapContentItem>().DragResponse = true;
		if(IsLock)
        {
            TagertGameObject.localScale = Vector3.one;
            DragParent.parent.Find("Viewport").GetComponent<Image>().color = new Color(1, 1, 1, 1);
            TintFieldImageButton.IS_RESTRICT_ON_HIGHLIGHT_FIELD = true;
            TagertGameObject.SetParent(SelfParentParent, false);
            TagertGameObject.GetComponent<RectTransform>().localPosition = Vector3.zero;
            TagertGameObject.GetComponent<RectTransform>().anchoredPosition = Vector3.zero;
            TipXianShi.SetActive(false);
            StartDragGesture = false;
            // IsSuccess is set in OnDrag when the field became full. The UI closes once here and
            // the flag is cleared.
            if (IsSuccess)
            {
                PlantingfieldUICtrl.instance.CloseUI(0);
                IsSuccess = false;
            }
        }
        else if (TipLock != null)
        {
            TipLock.SetActive(false);
        }
    }

    void OnEnable()
    {
        if (selfAction)
        {
            StartOperation = false;
            selfAction = false;
        }    
        if (this.DragParent != null && this.DragParent.parent.Find("Viewport") != null)
        {
            this.DragParent.parent.Find("Viewport").GetComponent<Image>().color = new Color(1, 1, 1, 1);
        }
        if(this.TagertGameObject != null)
        {
            this.TagertGameObject.localScale = Vector3.one;
            // Returns the item to this.transform, which UIWrapContentField also sets as
            // SelfParentParent. The flags left by a gesture that was cut off when the object was
            // disabled are cleared too.
            this.TagertGameObject.SetParent(this.transform, false);
            this.TagertGameObject.GetComponent<RectTransform>().localPosition = Vector3.zero;
            this.TagertGameObject.GetComponent<RectTransform>().anchoredPosition = Vector3.zero;
        }
        IS_RESTRICT_ON_HIGHLIGHT_FIELD = true;
        if (TipXianShi != null && StartDragOutPanel)
        {
            TipXianShi.SetActive(false);
        }
        StartDragGesture = false;
    }
}
