/*
 * Tracks a shared free-play count and turns a tip on or off from that count and from the stock of
 * warehouse item 150014. OnInitData seeds the count from the server value and subscribes to that
 * item's count changes. changeCount spends a free play, saves the count to PlayerPrefs and checks
 * the tip again. The count lives in a static CasinoStruct, so every APCasinoModel instance shares
 * it, and GetCasinoData reloads both table rows before returning a copy.
 */
using UnityEngine;
public struct CasinoStruct
{
    public int freeCount;
    private randomchest data;
    private randomchest scrollData;
    /// <summary>
    /// Loads table row 5 on first read and caches it in the struct field; assigning a value
    /// replaces the cached row.
    /// </summary>
    public randomchest mData
    {
        get
        {
            if (data == null)
            {
                data = TableMgr.Instance.GetRandomchestById(5);
            }
            return data;
        }
        set
        {
            data = value;
        }
    }
    public randomchest mscrollData
    {
        get
        {
            if (scrollData == null)
            {
                scrollData = TableMgr.Instance.GetRandomchestById(4);
            }
            return scrollData;
        }
        set
        {
            scrollData = value;
        }
    }
}
public class APCasinoModel : EventNode, IMode
{
    #region Data

    WarehouseItemData data;
    WarehouseItemData Data
    {
        get
        {
            if(data==null)
            {
                data = WarehouseModel.GetItemData(150014);
            }
            return data;
        }
    }

    #endregion
    public void OnInitData(object obj)
    {
        // (int)obj unboxes, so obj must be a boxed int; PlayerDate passes free_gambling_count
        // already cast to int.
        casinoData.freeCount = (int)obj;
       
       
        // Removing the handler before adding it keeps a single subscription when OnInitData runs
        // again on a later data load.
        Data.Event_CountChanged -= GamblingCoinsCountChanged;
         Data.Event_CountChanged += GamblingCoinsCountChanged;
    }
    private void GamblingCoinsCountChanged(WarehouseItemData _data, int _value)
    {
        CasinoTip();
    }
    public void CasinoTip()
    {
        if (PlayerDate.Instance.FarmingBuildingMode.IsCasinoShowTip()) 
        {
            // The tip is off only when both sources are used up. For example, freeCount 0 with
            // stock 0 passes false, and freeCount 0 with stock 3 passes true.
            if (casinoData.freeCount <= 0 && WarehouseModel.GetItemCount(150014) <= 0)
            {
                PlayerDate.Instance.FarmingBuildingMode.CasinoTip(60010, false);
            }
            else
            {
                PlayerDate.Instance.FarmingBuildingMode.CasinoTip(60010, true);
            }
        }
        
    }
    public void OnLogin()
    {
    }

    public void OnClear()
    {
    }

    public void OnSave()
    {
    }

    public bool IsLoginDatatOk { get { return true; } }

    static CasinoStruct casinoData = new CasinoStruct();

    /// <summary>
    /// CasinoStruct is a value type, so callers get a copy; changing the copy's freeCount leaves
    /// the stored count unchanged.
    /// </summary>
    public CasinoStruct GetCasinoData()
    {
        casinoData.mData = TableMgr.Instance.GetRandomchestById(5);
        casinoData.mscrollData = TableMgr.Instance.GetRandomchestById(4);
        return casinoData;
    }
    public void changeCount()
    {
        // There is no lower bound, so the count goes from 0 to -1, which CasinoTip still treats as
        // no free plays.
        casinoData.freeCount--;
        PlayerPrefs.SetInt("CasinoFreeCount", casinoData.freeCount);
        CasinoTip();
    }
    public void ResetCount()
    {
        PlayerDate.Instance.RandomResourcesInstance.Reset();
        PlayerProfile.SaveIsFaceBookShare(false);
        PlayerProfile.SaveIsShowTodayReccommandFriends(false);
    }
}
