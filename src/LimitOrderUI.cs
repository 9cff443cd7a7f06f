/*
 * Drives one card of a limited-time order panel. The Data setter moves a warehouse count
 * subscription to the new order's needed item. The card switches among a not-started view, a
 * playing view with a countdown and have/need counts, an unlock button with a price, and a lock
 * image. Clicks only raise the public Action events with this card, so the real order changes
 * happen in their subscribers. DOTween sequences animate the transitions and keep isPlaying true
 * while they run, and every click handler ignores input during that time.
 */
using RALREREL;
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;

public class LimitOrderUI : MonoBehaviour
{
	public Action<LimitOrderUI> Event_StartLimitOrder;

	public Action<LimitOrderUI> Event_DeleteLimitOrder;

	public Action<int, int, LimitOrderUI> Event_CompleteLimitOrder;

	public Action<int, LimitOrderUI> Event_UnlockLimitOrder;

	public RectTransform notStartState;

	public RectTransform topPanel;

	public RectTransform bottomPanel;

	public Image startLight;

	public RectTransform titleRect;

	public Text titleText;

	public Button startButton;

	public Text startText;

	public Image awardItem;

	public Text awardDes;

	public RectTransform playingState;

	public Button deleteButton;

	public Text beforeEndTime;

	public Image needItem;

	public Text needItemCount;

	public Image rewardItem;

	public Text rewardItemCount;

	public Button completeButton;

	public Material buttonMaterial;

	public Button unlockButton;

	public Text diamondCount;

	public Image lockImage;

	/// <summary>
	/// Current order; assign it through Data so that the warehouse subscription follows it.
	/// </summary>
	private LimitOrderData data;

	private TimeSpan timeSpan;

	/// <summary>
	/// Shader sweep position, advanced in FixedUpdate and wrapped back to 0 once it reaches 1.8.
	/// </summary>
	private float percent;

	/// <summary>
	/// Price last passed to SetCurrencyCount, handed back out on an unlock click.
	/// </summary>
	private int currencyCount;

	/// <summary>
	/// True while a transition animation runs; all four click handlers return early while it is
	/// set.
	/// </summary>
	private bool isPlaying;

	public LimitOrderData Data
	{
		get
		{
			return this.data;
		}
		set
		{
			// Unhook the previous order's needed item first so a reused card stops refreshing for
			// it; setting the same order again unhooks and rehooks, which leaves exactly one
			// handler.
			if (this.data != null)
			{
				WarehouseModel.GetItemData(this.data.NeedItem).Event_CountChanged -= new Action<WarehouseItemData, int>(this.LimitOrderUI_Event_CountChanged);
			}
			this.data = value;
			if (this.data != null)
			{
				// Called before CanCompleteAnimation, which reads data.CanComplete to choose the
				// button effect.
				BlackMarketModel.BlackMarketOrderCanComplete();
				WarehouseModel.GetItemData(this.data.NeedItem).Event_CountChanged += new Action<WarehouseItemData, int>(this.LimitOrderUI_Event_CountChanged);
				this.CanCompleteAnimation();
			}
		}
	}

	/// <summary>
	/// Button listeners are wired once, in Awake, so clicks work before any Data is assigned.
	/// </summary>
	private void Awake()
	{
		this.startButton.onClick.AddListener(new UnityEngine.Events.UnityAction(this.OnStartButtonClick));
		this.deleteButton.onClick.AddListener(new UnityEngine.Events.UnityAction(this.OnDeleteButtonClick));
		this.completeButton.onClick.AddListener(new UnityEngine.Events.UnityAction(this.OnCompleteButtonClick));
		this.unlockButton.onClick.AddListener(new UnityEngine.Events.UnityAction(this.OnLockButtonClick));
	}

	private void Update()
	{
		if (this.data != null && this.data.OrderTimer != null)
		{
			// Remaining time is cut to whole seconds, and TimeSpan.Hours drops whole days, so
			// 90061 s (1 day, 1 h, 1 min, 1 s) shows as 01:01:01.
			this.timeSpan = new TimeSpan(0, 0, (int)this.data.OrderTimer.GetRemainingTime());
			this.beforeEndTime.text = this.timeSpan.Hours.ToString("00") + ":" + this.timeSpan.Minutes.ToString("00") + ":" + this.timeSpan.Seconds.ToString("00");
		}
	}

	private void FixedUpdate()
	{
		// Inside FixedUpdate, Unity reports the fixed timestep as Time.deltaTime, so percent
		// climbs in fixed steps from 0 to 1.8 and then restarts.
		this.percent += Time.deltaTime;
		if (this.percent >= 1.8f)
		{
			this.percent = 0f;
		}
		if (this.data != null && this.data.CanComplete)
		{
			// The shader value is fed only while the order is completable, which is the same
			// condition under which CanCompleteAnimation assigns buttonMaterial.
			this.completeButton.GetComponent<UnityEngine.UI.Image>().material.SetFloat("_Percent", this.percent);
		}
	}

	/// <summary>
	/// Chooses the view from OrderState: NotStart shows the start prompt and reward icon, and any
	/// other state shows the playing view with icons and counts. It hides the unlock button and
	/// lock image first, so it also leaves those states. Needs data to be non-null.
	/// </summary>
	public void InitializeUI()
	{
		this.unlockButton.gameObject.SetActive(false);
		this.lockImage.gameObject.SetActive(false);
		if (this.data.OrderState == BlackOrderState.NotStart)
		{
			this.notStartState.gameObject.SetActive(true);
			this.playingState.gameObject.SetActive(false);
			this.titleText.text = TableMgr.GetLanguageValue(PB_TABLE_NAME.LANGUAGE_CODE._limit_order_start_title_);
			this.startText.text = TableMgr.GetLanguageValue(PB_TABLE_NAME.LANGUAGE_CODE._limit_order_start_button_);
			this.awardDes.text = TableMgr.GetLanguageValue(PB_TABLE_NAME.LANGUAGE_CODE._limt_order_reward_title_);
			this.awardItem.sprite = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName(this.data.RewardItem.ToString());
		}
		else
		{
			this.playingState.gameObject.SetActive(true);
			this.notStartState.gameObject.SetActive(false);
			this.needItem.sprite = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName(this.data.NeedItem.ToString());
			this.rewardItem.sprite = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName(this.data.RewardItem.ToString());
			this.rewardItemCount.text = this.data.RewardItemCount.ToString();
			this.SetNeedCount();
		}
	}

	/// <summary>
	/// Shows only the unlock button with the given price and hides the other views; the value is
	/// kept for OnLockButtonClick.
	/// </summary>
	public void SetCurrencyCount(int value)
	{
		this.unlockButton.gameObject.SetActive(true);
		this.notStartState.gameObject.SetActive(false);
		this.playingState.gameObject.SetActive(false);
		this.lockImage.gameObject.SetActive(false);
		this.currencyCount = value;
		this.diamondCount.text = value.ToString();
	}

	/// <summary>
	/// Shows only the lock image.
	/// </summary>
	public void SetLockState()
	{
		this.lockImage.gameObject.SetActive(true);
		this.unlockButton.gameObject.SetActive(false);
		this.notStartState.gameObject.SetActive(false);
		this.playingState.gameObject.SetActive(false);
	}

	/// <summary>
	/// Updates the same texts and icons as InitializeUI but leaves view visibility alone, so
	/// StartButtonClickAnimation can fill the playing view before it appears.
	/// </summary>
	public void RefreshUI()
	{
		if (this.data.OrderState == BlackOrderState.NotStart)
		{
			this.titleText.text = TableMgr.GetLanguageValue(PB_TABLE_NAME.LANGUAGE_CODE._limit_order_start_title_);
			this.startText.text = TableMgr.GetLanguageValue(PB_TABLE_NAME.LANGUAGE_CODE._limit_order_start_button_);
			this.awardDes.text = TableMgr.GetLanguageValue(PB_TABLE_NAME.LANGUAGE_CODE._limt_order_reward_title_);
			this.awardItem.sprite = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName(this.data.RewardItem.ToString());
		}
		else
		{
			this.needItem.sprite = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName(this.data.NeedItem.ToString());
			this.rewardItem.sprite = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName(this.data.RewardItem.ToString());
			this.rewardItemCount.text = this.data.RewardItemCount.ToString();
			this.SetNeedCount();
		}
	}

	/// <summary>
	/// Fires on any change to the needed item's warehouse count; it refreshes completability, the
	/// count text and the button effect, in that order.
	/// </summary>
	private void LimitOrderUI_Event_CountChanged(WarehouseItemData itemData, int change)
	{
		BlackMarketModel.BlackMarketOrderCanComplete();
		this.SetNeedCount();
		this.CanCompleteAnimation();
	}

	/// <summary>
	/// Builds have/need with rich-text color tags: when enough is held, as with 5/5, the whole text
	/// takes the first color; when short, as with 3/5, only the 3 is colored.
	/// </summary>
	private void SetNeedCount()
	{
		int itemCount = WarehouseModel.GetItemCount(this.data.NeedItem);
		if (itemCount >= this.data.NeedItemCount)
		{
			this.needItemCount.text = string.Concat(new object[]
			{
				"<color=#78D800FF>",
				itemCount,
				"/",
				this.data.NeedItemCount,
				"</color>"
			});
		}
		else
		{
			this.needItemCount.text = string.Concat(new object[]
			{
				"<color=#F33D36FF>",
				itemCount,
				"</color>/",
				this.data.NeedItemCount
			});
		}
	}

	/// <summary>
	/// Fades the lock image to transparent over 0.5 s, then hides it and fades the unlock button in
	/// over 0.5 s, so clicks are blocked for about 1 s. The button is made active at alpha 0 so
	/// that the fade is visible.
	/// </summary>
	public void LockStateToUnlockState()
	{
		this.isPlaying = true;
		this.notStartState.gameObject.SetActive(false);
		this.playingState.gameObject.SetActive(false);
		this.unlockButton.GetComponent<CanvasGroup>().alpha = 0f;
		this.unlockButton.gameObject.SetActive(true);
		this.lockImage.DOColor(new UnityEngine.Color(1f, 1f, 1f, 0f), 0.5f).OnComplete(delegate
		{
			this.lockImage.gameObject.SetActive(false);
			this.unlockButton.GetComponent<CanvasGroup>().DOFade(1f, 0.5f).OnComplete(delegate
			{
				this.isPlaying = false;
			});
		});
	}

	/// <summary>
	/// Start transition: the light pulses, then the start button fades out, then both panels slide
	/// apart to ±110 as the playing view appears, then the countdown text pops. The final callback
	/// resets the hidden start-view pieces (panels at ±106, light white, button opaque) and clears
	/// isPlaying.
	/// </summary>
	public void StartButtonClickAnimation()
	{
		Sequence sequence = DOTween.Sequence();
		this.isPlaying = true;
		// OnStart forces scale 1.3, then three 0.3 s yoyo loops go 1.3→0.7→1.3→0.7 before s2
		// returns the scale to 1.
		Tween s = this.startLight.transform.DOScale(0.7f, 0.3f).OnStart(delegate
		{
			this.startLight.transform.localScale = new UnityEngine.Vector3(1.3f, 1.3f, 1.3f);
		}).OnUpdate(delegate
		{
			this.startLight.DOColor(new UnityEngine.Color(1f, 1f, 1f, 0.88f), 0.3f);
		}).SetLoops(3, LoopType.Yoyo);
		Tween s2 = this.startLight.transform.DOScale(1f, 0.3f).OnComplete(delegate
		{
			this.startButton.GetComponent<CanvasGroup>().DOFade(0f, 0.05f).OnUpdate(delegate
			{
				this.startLight.GetComponent<UnityEngine.UI.Image>().DOColor(new UnityEngine.Color(1f, 1f, 1f, 0f), 0.05f);
			});
		});
		// Fills the playing view's icons and counts before the panel tween's OnStart makes that
		// view visible.
		this.RefreshUI();
		Tween t = this.topPanel.DOAnchorPosY(110f, 0.8f, false).OnStart(delegate
		{
			this.playingState.gameObject.SetActive(true);
			// The delete button starts transparent and fades to white when the bottom panel tween
			// completes.
			this.deleteButton.GetComponent<UnityEngine.UI.Image>().color = new UnityEngine.Color(1f, 1f, 1f, 0f);
		}).SetEase(Ease.InOutExpo);
		Tween t2 = this.bottomPanel.DOAnchorPosY(-110f, 0.8f, false).OnComplete(delegate
		{
			this.deleteButton.GetComponent<UnityEngine.UI.Image>().DOColor(UnityEngine.Color.white, 0.3f);
		}).SetEase(Ease.InOutExpo);
		Tween s3 = this.beforeEndTime.transform.DOScale(1.2f, 0.3f).OnComplete(delegate
		{
			this.beforeEndTime.transform.DOScale(1f, 0.3f);
			this.notStartState.gameObject.SetActive(false);
			this.startLight.color = UnityEngine.Color.white;
			this.startButton.GetComponent<CanvasGroup>().alpha = 1f;
			this.topPanel.anchoredPosition = new UnityEngine.Vector2(0f, -106f);
			this.bottomPanel.anchoredPosition = new UnityEngine.Vector2(0f, 106f);
			this.isPlaying = false;
		});
		// Order of the sequence: pulse 0.9 s, settle 0.3 s, both panels together 0.8 s (Join),
		// timer pop 0.3 s, about 2.3 s in all.
		sequence.Append(s);
		sequence.Append(s2);
		sequence.Append(t);
		sequence.Join(t2);
		sequence.Append(s3);
		this.startButton.enabled = true;
	}

	/// <summary>
	/// Return transition: fades the playing view out over 0.7 s, then snaps the panels to ±110,
	/// hides the start button and light, and lets InitializeUI pick the view from the current data.
	/// The panels then bounce to ±106 while the button and light fade in, and isPlaying clears when
	/// the light fade ends.
	/// </summary>
	public void CompleteButtonClickAnimation()
	{
		Sequence sequence = DOTween.Sequence();
		this.isPlaying = true;
		Tween s = this.playingState.GetComponent<CanvasGroup>().DOFade(0f, 0.7f).OnComplete(delegate
		{
			this.startButton.GetComponent<CanvasGroup>().alpha = 0f;
			this.startLight.color = new UnityEngine.Color(1f, 1f, 1f, 0f);
			this.topPanel.anchoredPosition = new UnityEngine.Vector2(0f, 110f);
			this.bottomPanel.anchoredPosition = new UnityEngine.Vector2(0f, -110f);
			this.InitializeUI();
			// Reset alpha so the playing view is opaque the next time it is shown.
			this.playingState.GetComponent<CanvasGroup>().alpha = 1f;
		});
		Tween t = this.topPanel.DOAnchorPos(new UnityEngine.Vector2(0f, -106f), 0.8f, false).SetEase(Ease.OutBounce);
		Tween t2 = this.bottomPanel.DOAnchorPos(new UnityEngine.Vector2(0f, 106f), 0.8f, false).SetEase(Ease.OutBounce);
		Tween s2 = this.startButton.GetComponent<CanvasGroup>().DOFade(1f, 0.7f);
		Tween s3 = this.startLight.DOColor(UnityEngine.Color.white, 0.7f).OnComplete(delegate
		{
			this.isPlaying = false;
		});
		sequence.Append(s);
		sequence.Append(t);
		sequence.Join(t2);
		sequence.Append(s2);
		sequence.Join(s3);
	}

	/// <summary>
	/// Same sequence as CompleteButtonClickAnimation, but it fades the unlock button out first;
	/// InitializeUI then hides that button, and its alpha is restored for later use.
	/// </summary>
	public void UnlockButtonClickAnimation()
	{
		Sequence sequence = DOTween.Sequence();
		this.isPlaying = true;
		Tween s = this.unlockButton.GetComponent<CanvasGroup>().DOFade(0f, 0.7f).OnComplete(delegate
		{
			this.startButton.GetComponent<CanvasGroup>().alpha = 0f;
			this.startLight.color = new UnityEngine.Color(1f, 1f, 1f, 0f);
			this.topPanel.anchoredPosition = new UnityEngine.Vector2(0f, 110f);
			this.bottomPanel.anchoredPosition = new UnityEngine.Vector2(0f, -110f);
			this.InitializeUI();
			this.unlockButton.GetComponent<CanvasGroup>().alpha = 1f;
		});
		Tween t = this.topPanel.DOAnchorPos(new UnityEngine.Vector2(0f, -106f), 0.8f, false).SetEase(Ease.OutBounce);
		Tween t2 = this.bottomPanel.DOAnchorPos(new UnityEngine.Vector2(0f, 106f), 0.8f, false).SetEase(Ease.OutBounce);
		Tween s2 = this.startButton.GetComponent<CanvasGroup>().DOFade(1f, 0.7f);
		Tween s3 = this.startLight.DOColor(UnityEngine.Color.white, 0.7f).OnComplete(delegate
		{
			this.isPlaying = false;
		});
		sequence.Append(s);
		sequence.Append(t);
		sequence.Join(t2);
		sequence.Append(s2);
		sequence.Join(s3);
	}

	/// <summary>
	/// When the order is completable, this swaps in buttonMaterial, enables SetSpriteRect and
	/// restarts the sweep at 0. Otherwise it removes the material and disables SetSpriteRect, and
	/// FixedUpdate also skips the shader.
	/// </summary>
	public void CanCompleteAnimation()
	{
		if (this.data != null && this.data.CanComplete)
		{
			this.completeButton.GetComponent<UnityEngine.UI.Image>().material = this.buttonMaterial;
			SetSpriteRect component = this.completeButton.GetComponent<SetSpriteRect>();
			component.enabled = true;
			this.completeButton.GetComponent<UnityEngine.UI.Image>().material.SetFloat("_Percent", 0f);
			return;
		}
		this.completeButton.GetComponent<UnityEngine.UI.Image>().material = null;
		SetSpriteRect component2 = this.completeButton.GetComponent<SetSpriteRect>();
		component2.enabled = false;
	}

	private void OnLockButtonClick()
	{
		if (this.isPlaying)
		{
			return;
		}
		if (this.Event_UnlockLimitOrder != null)
		{
			// Passes the price stored by SetCurrencyCount, which is 0 if that method was never
			// called.
			this.Event_UnlockLimitOrder(this.currencyCount, this);
		}
	}

	private void OnCompleteButtonClick()
	{
		if (this.isPlaying)
		{
			return;
		}
		if (this.Event_CompleteLimitOrder != null)
		{
			// Sends the needed item id and count; data must be set.
			this.Event_CompleteLimitOrder(this.data.NeedItem, this.data.NeedItemCount, this);
		}
	}

	private void OnDeleteButtonClick()
	{
		if (this.isPlaying)
		{
			return;
		}
		if (this.Event_DeleteLimitOrder != null)
		{
			this.Event_DeleteLimitOrder(this);
		}
	}

	private void OnStartButtonClick()
	{
		if (this.isPlaying)
		{
			return;
		}
		if (this.Event_StartLimitOrder != null)
		{
			this.Event_StartLimitOrder(this);
		}
	}
}
