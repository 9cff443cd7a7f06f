/*
 * Shows one selectable avatar. Setting AvatarID loads the avatar's sprite and marks the avatar in
 * use and selected when it equals the player's icon. It also greys the avatar until the player
 * reaches the level from the NPC unlock table. ID 0 is the player's own picture: it is loaded from
 * the head URL, carries the Facebook mark, and is always unlocked. Other IDs show a tip badge
 * driven by TownHallModel.TipArrary. Each item listens to player level changes while it exists,
 * and a click clears the tip before raising Event_OnAvatarItemClick.
 */
using UnityEngine;
using UnityEngine.UI;

public class AvatarItem : MonoBehaviour
{
	public System.Action<AvatarItem> Event_OnAvatarItemClick;

	public Button avatarButton;
	public Image avatarBG;
	public Image avatarImage;
	public Image avatarTipImage;
	public GameObject facebookMark;
	public GameObject selectedOutline;
	public GameObject inUsingMark;

	private int avatarID;
	private bool isUnlock;
	private int unlockLevel;

	public int AvatarID
	{
		get
		{
			return avatarID;
		}
		set
		{
			avatarID = value;
			// One check drives both the in-use mark and the outline, so the current icon starts
			// selected.
			bool inUsing = avatarID == GamePlayerModel.UserData.Icon;
			if (avatarID == 0)
			{
				avatarImage.sprite = ComUtil.GetAvatarSpriteByAvatarID(avatarID);
				facebookMark.SetActive(true);
                // The ID-based sprite is set first; the loader then receives the head URL and the
                // image to fill.
                IconLoadCache.LoadHeadImage(avatarID,GamePlayerModel.UserData.HeadUrl,avatarImage, "picture_default");
			}
			else
			{
				facebookMark.SetActive(false);
				NPCUnlock table = TableMgr.Instance.getNpcInfoById(ComUtil.AvatarID2NPCID(avatarID));
                unlockLevel = table.NpcLevel;
				avatarImage.sprite = ComUtil.GetAvatarSpriteByAvatarID(avatarID);
                // The tip slot is avatarID - 2002, so ID 2004 reads slot 2; IDs must map inside
                // the array.
                if (TownHallModel.TipArrary[avatarID - 2002] == 1)
                {
                    avatarTipImage.gameObject.SetActive(true);
                }
                else
                {
                    avatarTipImage.gameObject.SetActive(false);
                }
			}
            inUsingMark.SetActive(inUsing);
            selectedOutline.SetActive(inUsing);
			RefreshUnlock();
		}
	}

	public Sprite AvatarSprite
	{
		get
		{
			return avatarImage.sprite;
		}
	}
	public bool IsSelected
	{
		get
		{
			return selectedOutline.activeSelf;
		}
		set
		{
			selectedOutline.SetActive(value);
		}
	}
	public bool IsInUsing
	{
		get
		{
			return inUsingMark.activeSelf;
		}
		set
		{
			inUsingMark.SetActive(value);
		}
	}

	public bool IsUnlock
	{
		get
		{
			return isUnlock;
		}
	}
	public int UnlockLevel
	{
		get
		{
			return unlockLevel;
		}
	}
	void Awake()
	{
		avatarButton.onClick.AddListener(OnAvatarButtonOnClick);
		// Subscribed here and removed in OnDestroy, so the global delegate never calls back into a
		// destroyed item.
		GamePlayerModel.UserData.Delegate_LevelChanged += Player_Event_LevelChanged;
	}

	void OnDestroy()
	{
		GamePlayerModel.UserData.Delegate_LevelChanged -= Player_Event_LevelChanged;
	}

	private void RefreshUnlock()
	{
		if (avatarID == 0)
		{
			isUnlock = true;
		}
		else
		{
			isUnlock = GamePlayerModel.UserData.Level >= unlockLevel;
		}

		if (isUnlock)
		{
			avatarBG.material = null;
			avatarImage.material = null;
		}
		else
		{
			avatarBG.material = GameData.mPutGreyMaterial;
			avatarImage.material = GameData.mPutGreyMaterial;
		}
	}

	private void Player_Event_LevelChanged(int level)
	{
		// Only locked, non-zero avatars recheck, so once an item is unlocked it stays unlocked.
		if (avatarID != 0 && !isUnlock)
		{
			RefreshUnlock();
		}
	}

	private void OnAvatarButtonOnClick()
	{
        // A positive ID clears its tip slot, both in memory and in PlayerPrefs, and hides the
        // badge before notifying listeners.
        if (avatarID >= 1)
        {
            TownHallModel.ChangeIconAccordData(avatarID - 2002);
            avatarTipImage.gameObject.SetActive(false);
        }

		if (Event_OnAvatarItemClick != null)
		{
			Event_OnAvatarItemClick(this);
		}
	}
}
