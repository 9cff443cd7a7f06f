/*
 * Pooled world-space arrow that fills over a building and then gives it a squash effect. InitData
 * places it according to the building's footprint and starts a half-second fill. When the fill
 * completes, the building is squashed and restored, event 28 is sent, isUp is set and the caller's
 * callback runs. GetHide stops an unfinished fill, returns the arrow to the pool and reports
 * whether the fill had completed.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UpArrowTips : MonoBehaviour,IPool
{
	private Image arrow;
    private SimplePool mPoolMgr;
    private bool isUp=false;
    public delegate void ArrowTipHide();

    public void OnCreate(SimplePool poolMgr, PrefabPool pool)
    {
        mPoolMgr = poolMgr;
		arrow = transform.Find ("arrowSlider").GetComponent<Image>();
		transform.GetComponent<Canvas> ().worldCamera = AppMgr.Instance.mainCamera;
	}
    public void OnDes()
    {
        
    }
    public void OnUse()
    {
        gameObject.SetActive(true);
        // Cleared on each reuse so GetHide reports only this use's fill.
        isUp = false;
    }
	public void InitData(BuildingBase _building,ArrowTipHide arrowTipHide)
	{
        // Footprints 1, 2, 4, 6, 9, 12, 16 and 20 map to entries 0 to 7 of the offset table, so 9
        // adds entry 4. Any other size leaves the arrow where it was.
        switch (_building.mBuildingInfo.needGrid)
        { 
            case 1:
                transform.position = _building.mCacheTransfrom.position+MathUtilLite.mArray_Tip_Pos[0];
                break;
            case 2:
                transform.position = _building.mCacheTransfrom.position + MathUtilLite.mArray_Tip_Pos[1];
                break;
            case 4:
                transform.position = _building.mCacheTransfrom.position + MathUtilLite.mArray_Tip_Pos[2];
                break;
            case 6:
                transform.position = _building.mCacheTransfrom.position + MathUtilLite.mArray_Tip_Pos[3];
                break;
            case 9:
                transform.position = _building.mCacheTransfrom.position + MathUtilLite.mArray_Tip_Pos[4];
                break;
            case 12:
                transform.position= _building.mCacheTransfrom.position + MathUtilLite.mArray_Tip_Pos[5];
                break;
            case 16:
                transform.position= _building.mCacheTransfrom.position + MathUtilLite.mArray_Tip_Pos[6];
                break;
            case 20:
                transform.position = _building.mCacheTransfrom.position + MathUtilLite.mArray_Tip_Pos[7];
                break;
        }
        arrow.fillAmount = 0;
		arrow.DOFillAmount (1, 0.5f).OnComplete(() =>
		{
            // A scale x of exactly 1 counts as unflipped; anything else squashes to negative x and
            // settles on DirX.
            if (_building.mCacheTransfrom.localScale.x == 1)
            {
                _building.mCacheTransfrom.DOScale(new Vector3(1.05f, 0.95f, 1), 0.25f).OnComplete( ()=> {
                    _building.mCacheTransfrom.DOScale(Vector3.one,0.15f);
                });
            }
            else
            {
                _building.mCacheTransfrom.DOScale(new Vector3(-1.05f, 0.95f, 1), 0.25f).OnComplete(() => {
                    _building.mCacheTransfrom.DOScale(MathUtilLite.DirX, 0.15f);
                });
            }
			EntranceSceneCtrl.Instance.SendEvent (28, _building,null);
            isUp = true;
			arrowTipHide();
		});

	}
    /// <summary>
    /// Killing the tween stops OnComplete from running, so a call after 0.3 s returns false and
    /// skips the callback, while a call after the 0.5 s fill returns true.
    /// </summary>
    public bool GetHide()
	{
        if (DG.Tweening.DOTween.IsTweening(arrow))
        {
            arrow.DOKill();
        }
        mPoolMgr.DesGo(this);
        return isUp;
    }
	public float GetFillAmount()
	{
		return arrow.fillAmount;
	}
}
