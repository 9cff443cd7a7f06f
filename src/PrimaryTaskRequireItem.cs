/*
 * UI row for one task requirement, showing the item sprite, a current/required count and a ready
 * mark. Assigning RequireData moves the subscriptions to the new requirement's enough-flag event
 * and to its warehouse item's count event, then draws. Both events redraw the text, so counts
 * update even when the flag does not flip. A flip caused by a count change redraws twice. Pointer
 * enter and exit calls are forwarded to listeners.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class PrimaryTaskRequireItem : MonoBehaviour {
    public Image itemImage;//物品图片信息
    public Text requireInfoText;//信号文字信息
    public GameObject canBeDone;//是否可以提交

    public event Action<PrimaryTaskRequireItem> Event_OnPointerEnter;
    public event Action<PrimaryTaskRequireItem> Event_OnPointerExit;

    private PrimaryTaskRequireData requireData;
    public PrimaryTaskRequireData RequireData {
        get {
            return requireData;
        }
        // Assigning null only detaches, and the row keeps its last sprite and text.
        set {
            if (requireData != null) {
                requireData.Event_IsEnoughChanged -= RequireData_Event_IsEnoughChanged;
                requireData.RequireItem.Event_CountChanged -= RequireItem_Event_CountChanged;
            }

            requireData = value;

            if (requireData != null) {
                itemImage.sprite = requireData.RequireItem.Sprite;
                itemImage.SetNativeSize();

                RefreshRequireInfoText();
                requireData.Event_IsEnoughChanged += RequireData_Event_IsEnoughChanged;
                requireData.RequireItem.Event_CountChanged += RequireItem_Event_CountChanged;
            }
        }
    }

    public void OnPointerEnter() {
        if (Event_OnPointerEnter != null) {
            Event_OnPointerEnter(this);
        }
    }

    public void OnPointerExit() {
        if (Event_OnPointerExit != null) {
            Event_OnPointerExit(this);
        }
    }

    private void RequireData_Event_IsEnoughChanged(PrimaryTaskRequireData data) {
        RefreshRequireInfoText();
    }

    private void RequireItem_Event_CountChanged(WarehouseItemData item, int changeCount) {
        RefreshRequireInfoText();
    }

    void Start() {

    }

    /// <summary>
    /// When satisfied it shows plain text such as 5/5 with the ready mark on. When short it wraps
    /// the current count in a rich-text color tag, as in 3/5 with 3 coloured, and hides the mark.
    /// </summary>
    private void RefreshRequireInfoText() {
        if (requireData.IsEnough == true) {
            canBeDone.SetActive(true);
            requireInfoText.text = string.Format("{0}/{1}", requireData.CurrentCount, requireData.RequireCount);
        } else {
            canBeDone.SetActive(false);
            requireInfoText.text = string.Format("<color=#F33D36>{0}</color>/{1}", requireData.CurrentCount, requireData.RequireCount);
        }
    }
}
