/*
 * Holds the activity's buy flag and per-index counters, and passes three activity events on to the
 * UI layer. ActivityinterfaceSystem keeps one static instance, set in Awake, plus one shared
 * ActivityinterfaceClass object. HandleEvent may first change that object, marking it bought or
 * adding one to a counter, and then resends the same object through UIEventManger so that
 * listening panels receive it as param1.
 */
using System.Collections.Generic;
using SimpleJson;
using UnityEngine;

public class ActivityinterfaceClass
{
    public TimeDelayData JishiTime;
    public bool IsBuy = false;
    public List<int> BothDater = new List<int>();
    public ActivityinterfaceClass(int _ActivityTime, List<int> _BothListDater)
    {
        // The caller's list is stored by reference, so later changes to the counters are seen by
        // whoever else holds that list.
        BothDater = _BothListDater;
    }
}

public class ActivityinterfaceSystem : EventNode, IMode, IEventListener
{
	public static ActivityinterfaceSystem instance;

	public ActivityinterfaceClass BothDater;

	void Awake(){
		instance = this;
	}
	public void OnDestroy ()
    {
	}
    void ActicityIsOver(object a)
    {
		
    }
	#region Virtual Func

	public bool IsLoginDatatOk {
		get
        {
			return false;
		}
	}

	public void OnClear(){
	}

	public void OnSave(){
	}

	public void OnInitData(){
	}

	public void OnInitData(object obj){
	}

	void delayCallback(object a){
		
	}
	public void OnLogin(){
	}

    void Update()
    {
		
    }
	public bool HandleEvent (int id, object param1=null, object param2=null)
    {
		switch (id) {
		case EventDefine.ACTIVITY_DATE_UPDATE:
			UIEventManger.Instance.SendEvent (EventDefine.ACTIVITY_DATE_UPDATE,BothDater,null);
			break;
		case EventDefine.ACTIVITY_BUY_DATE_UPDATE:
			BothDater.IsBuy = true;
			UIEventManger.Instance.SendEvent (EventDefine.ACTIVITY_BUY_DATE_UPDATE,BothDater,null);
			break;
		case 150:
			// param1 must be a boxed int that is a valid index into the counter list. For example,
			// param1 = 0 turns counters [2, 5] into [3, 5], and the same index is then passed on
			// as param2.
			BothDater.BothDater [((int)param1)] = BothDater.BothDater [((int)param1)] + 1;
			UIEventManger.Instance.SendEvent (150, BothDater, (int)param1);
			break;
		default:
			break;
		}
		// Always returns false, whichever event id arrives.
		return false;
    }
	#endregion 

	public int EventProority
	{
		get
		{
			return 0;
		}
	}
}
