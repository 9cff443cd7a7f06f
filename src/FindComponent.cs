/*
 * Caches a GameObject's transform and a snapshot of its components, and sorts the common UGUI
 * types into typed properties that sit behind null-guarded setters. GetCom and the setters read
 * only that snapshot, so components added after InitData stay unseen until it runs again.
 * AddListener routes pointer events through an EventTrigger that is created on first use.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Caches the common UGUI components on this object. Call InitData first; until then the IXDENIA
/// properties are null and GetCom finds nothing.
/// </summary>
public class FindComponent : MonoBehaviour {	
	public RectTransform CacheRectTransform { get; protected set; }	
	public Transform CacheTransform { get; protected set; }	
	public GameObject CacheGameobject { get; protected set; }	
	EventTrigger mEventTrigger;	
	//! Image	
	public Image YKImage{ get; private set; }
	/// <summary>
	/// A null sprite is ignored and the old one stays. By default SetNativeSize then resizes the
	/// rect to the new sprite's pixel size.
	/// </summary>
	public void SetYKImageSprite(Sprite sp, bool SetNativeSize = true){
		if (YKImage != null) {
			if (sp != null) {
				YKImage.sprite = sp;

				if (SetNativeSize) {
					YKImage.SetNativeSize ();
				}
			}
		}
	}
	public void SetYKImageValue(float value){
		if (YKImage != null) {
			YKImage.fillAmount = value;
		}
	}
	public void SetYKImageMat(Material mat){
		if (YKImage != null) {
			YKImage.material = mat;
		}
	}
	//! slider
	public Slider YKSlider{ get; private set; }
	/// <summary>
	/// Negative values are dropped, so passing -1 leaves the slider unchanged.
	/// </summary>
	public void SetSliderValue(float value){
		if (YKSlider != null) {
			if(value >= 0)
				YKSlider.value = value;
		}
	}
	//! text
	public Text YKText{ get; private set; }
	public void SetTextCtx(string ctx)
	{
		if (YKText != null) {
			YKText.text = ctx;
		}
	}
	//! inputfield
	public InputField YKInputField{ get; private set; }
	public Canvas YKCanvas{ get; private set; }
	public GraphicRaycaster YKGraphicRaycaster{ get; private set; }
	public Button YKButton{ get; private set; }
	/// <summary>
	/// The callback is wrapped so that it also receives this FindComponent. The triggers list is
	/// cleared before the new entry is added, so only the most recent callback stays registered.
	/// </summary>
	public void AddListener(Action<BaseEventData, FindComponent> click, EventTriggerType type = EventTriggerType.PointerDown)
	{
		if(click != null)
		{
			EventTrigger.Entry entry = new EventTrigger.Entry();
			entry.eventID = type;
			entry.callback.RemoveAllListeners();
			entry.callback.AddListener((baseEvent) =>
			{
				click(baseEvent, this);
			});
			mEventTrigger = mEventTrigger ?? gameObject.AddComponent<EventTrigger>();
			mEventTrigger.triggers.Clear();
			if(mEventTrigger.triggers == null)
			{
				mEventTrigger.triggers = new List<EventTrigger.Entry>{entry};
			}
			else
			{
				mEventTrigger.triggers.Add(entry);
			}
		}
	}
	public EventTriggerListener GetListener()
	{
		EventTriggerListener listener = EventTriggerListener.Get(gameObject);
		return listener;
	}
	public void DelListener()
	{
		EventTriggerListener.Des(gameObject);
	}
	[HideInInspector]
	public List<Component> YKComponents = new List<Component>();
	public virtual void InitData()
	{
		CacheGameobject = gameObject;
		CacheTransform = gameObject.transform;
		// Null when the object has a plain Transform rather than a RectTransform.
		CacheRectTransform = CacheTransform as RectTransform;
		YKComponents = new List<Component>(CacheTransform.GetComponents<Component>());
		// The else-if chain puts each component into at most one property. If two components of
		// one type exist, the later one in the list wins.
		for(int i = 0; i < YKComponents.Count; i++)
		{
			if(YKComponents[i] is Button) YKButton = YKComponents[i] as Button;
			else if(YKComponents[i] is Canvas) YKCanvas = YKComponents[i] as Canvas;
			else if(YKComponents[i] is GraphicRaycaster) YKGraphicRaycaster = YKComponents[i] as GraphicRaycaster;
			else if(YKComponents[i] is Image) YKImage = YKComponents[i] as Image;
			else if(YKComponents[i] is InputField) YKInputField = YKComponents[i] as InputField;
			else if(YKComponents[i] is Text) YKText = YKComponents[i] as Text;
			else if(YKComponents[i] is Slider) YKSlider = YKComponents[i] as Slider;
		}
	}
	/// <summary>
	/// Returns the first snapshot entry that is a T, or null when none matches, including before
	/// InitData while the list is still empty.
	/// </summary>
	public T GetCom<T>() where T : Component
	{
		for(int i = 0; i < YKComponents.Count;i++)
		{
			if(YKComponents[i] is T)
			{
				return YKComponents[i] as T;
			}
		}
		return null;
	}
}
