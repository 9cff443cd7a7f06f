/*
 * Displays one achievement row in a recycled list. Assigning Data fills the icon, name,
 * description, rewards, stage stars, progress and collect state, and subscribes to the data's
 * events so that later value or stage changes redraw the row. The collect button only forwards the
 * click, with this row, to Event_OnCollectButtonClick. Collect state is shown by swapping a shared
 * grey material and toggling interactability.
 */
using UnityEngine;
using UnityEngine.UI;

public class AchievementItem : UIWrapContentItem
{
	public System.Action<AchievementItem> Event_OnCollectButtonClick;

	public Image iconImage;

	public Text nameText;

	public Text descText;
	public Text progressText;
	public ProgressSlider progressSlider;

	public Text diamondValueText;
	public Text expValueText;
	public Text scoreText;
	public Text scoreValueText;
	public GameObject[] stars;
	public Button collectButton;
	public Image collectButtonImage;
	public Image collectMarkImage;

	private AchievementItemData data;
	public AchievementItemData Data
	{
		get
		{
			return data;
		}
		set
		{
			// Detach the value and stage handlers from the previous data before switching, so the
			// row does not redraw for an achievement it no longer shows.
			if (data != null)
			{
				data.Event_CurrentValueChanged -= CurrentValueChanged;
				data.Event_StageChanged -= StageChanged;
			}
			data = value;
			// RefreshContent reads data without a null check, so the assigned value must be
			// non-null.
			RefreshContent();
			if (data != null)
			{
				data.Event_CurrentValueChanged += CurrentValueChanged;
				data.Event_StageChanged += StageChanged;
				data.Event_CurrentStageCollectable += AchievementData_Event_CurrentStageCollectable;
			}
		}
	}

	/// <summary>
	/// The data raises this on every value set that meets the stage target, which lets the button
	/// enable without a full redraw.
	/// </summary>
	private void AchievementData_Event_CurrentStageCollectable(AchievementItemData obj)
	{
		RefreshCollectable();
	}

	private void Start()
	{
		collectButton.onClick.AddListener(OnCollectButtonClick);
		scoreText.text = TableMgr.GetLanguageValue(555);
	}

	private void OnCollectButtonClick()
	{
		if (Event_OnCollectButtonClick != null)
		{
			Event_OnCollectButtonClick(this);
		}
	}

	private void RefreshContent()
	{
        iconImage.sprite = ComUtil.GetSpriteForAchievementIconAtlasBySpriteName(data.TableData.IconName);
        iconImage.SetNativeSize();

		nameText.text = TableMgr.GetLanguageValue(data.TableData.achievementName);
		// The localized description is a format string, and its {0} receives the current stage's
		// target.
		descText.text = string.Format(TableMgr.GetLanguageValue(data.TableData.describe), data.CurrentStageMaxValue);

		expValueText.text = data.ExpReward.ToString();
		diamondValueText.text = data.DiamondReward.ToString();
		scoreValueText.text = data.DiamondReward.ToString();

		// Stars show completed stages: with Stage 2 and four star objects, stars 0 and 1 are shown
		// and 2 and 3 are hidden.
		for (int i = 0; i < stars.Length; i++)
		{
			stars[i].SetActive(i < data.Stage);
		}
		RefreshProgress();
		RefreshCollectable();
	}

	private void CurrentValueChanged(AchievementItemData data)
	{
		RefreshProgress();
	}

	private void StageChanged(AchievementItemData data)
	{
		RefreshContent();
        RefreshCollectable();
	}

	private void RefreshProgress()
	{
		progressText.text = string.Format("{0}/{1}",data.CurrentValue,data.CurrentStageMaxValue);
		// Multiplying by 1f makes the division floating point; 30 of 50 gives 0.6, and the slider
		// clamps anything above 1.
		progressSlider.Progress = data.CurrentValue * 1f / data.CurrentStageMaxValue;
	}

	private void RefreshCollectable()
	{
		// A collectable row gets the default material and a clickable button; otherwise both
		// images use the shared grey material and the button is disabled.
		if (data.IsCollectable)
		{
            collectButtonImage.material = null;
            collectMarkImage.material = null;
			collectButton.interactable = true;
		}
		else
		{
			collectButtonImage.material = GameData.mPutGreyMaterial;
            collectMarkImage.material = GameData.mPutGreyMaterial;
			collectButton.interactable = false;
		}
	}

}
