/*
 * Base for trade-market slot views: setting SelfData stores it and, when it is not null, calls the
 * virtual InitDater so subclasses redraw; the other hooks do nothing here.
 */
using UnityEngine;

public class TradeMarketBoxBase : MonoBehaviour
{
	protected TradeMarketBoxData selfData;
	public TradeMarketBoxData SelfData
	{
		get
		{
			return this.selfData;
		}
		set
		{
			this.selfData = value;
			if (this.selfData != null)
			{
				this.InitDater();
			}
		}
	}
	public bool HandleEvent(int id, object param1 = null, object param2 = null)
	{
		return false;
	}
	public virtual void InitDater()
	{
	}
	public virtual void OnCreate(SimplePool poolMgr, PrefabPool pool)
	{
	}
	public virtual void OnDes()
	{
	}
	public virtual void OnUse()
	{
	}
}
