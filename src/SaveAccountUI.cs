/*
 * Shows a panel with the player's account id and password and lets the player save them as an
 * image or bind Facebook; the panel closes itself when binding finishes. OnCreate wires the
 * buttons, subscribes to APCallBack.Event_BindFacebookFinished and fills the localized texts, and
 * the open and close animations gate input through isOpen. Saving renders the id and password to
 * textures, composites them over accountImage, writes a JPG to persistent storage and passes its
 * path to the SDK.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class SaveAccountUI : UGUIUIBase
{
	public KerningValue kerningValue;

	public Texture2D accountImage;

	public Font customFont;

	public Button closeButton;

	public Button saveButton;

	public Button bindFacebookButton;

	public Image maskPanel;

	public Text infoText;

	public Text bindButtonText;

	public Text saveAccountText;

	public Text usrdIDText;

	public Text passwordText;

	public Text titleText;

	public GameObject backGround;

	public UIAppearAnimation uiAnimation;

	private const string TEXT_TEXTURE_ID = "_DecalTex";

	public const int Font_Count = 10;

	public const float lineSpacing = 0.1f;

	public const float characterSize = 0.5f;

	public const int idTextPlacementY = 330;

	public const int textPlacementX = 375;

	public const int passwordTextPlacementY = 230;

	private bool isOpen;

	private string capturedFilePath;

	private List<string> mFindNames = new List<string>(0);
    protected override List<string> FindNames
    {
        get
        {
            return mFindNames;
        }
    }

	protected override void OnCreate()
	{
		this.closeButton.onClick.AddListener(new UnityAction(this.CloseThisUI));
		this.saveButton.onClick.AddListener(new UnityAction(this.SaveAccountToNative));
		this.bindFacebookButton.onClick.AddListener(new UnityAction(this.BindFacebookID));
		this.capturedFilePath = Path.Combine(Application.persistentDataPath, "save_account.jpg");
		APCallBack.Event_BindFacebookFinished += new Action(this.BindFacebookFinish);
		this.SetContentText();
	}

	protected override void OnShow(object param1)
	{
		SoundMgr.Instance.PlayOneShot("UI_open", 1f, null);
		this.uiAnimation.PlayAnimation(UIAppearAnimationEnum.BigToScale, 0, null, null, 0, true).OnUpdate(delegate
		{
			// The mask's alpha follows the background's x scale, capped at 171/255 (about 0.67),
			// so it fades with the pop animation; isOpen becomes true only when the opening
			// animation completes.
			this.maskPanel.color = new Color(0f, 0f, 0f, Mathf.Clamp(this.backGround.transform.localScale.x, 0f, 171f / 255f));
		}).OnComplete(delegate
		{
			this.isOpen = true;
		});
	}

	protected override void OnHide(object param1)
	{
		this.isOpen = false;
	}

	private void CloseThisUI()
	{
		// Taps before the open animation finishes, or during closing, are ignored; isOpen is
		// cleared first so a second tap cannot start another close.
		if (!this.isOpen)
		{
			return;
		}
		this.isOpen = false;
		SoundMgr.Instance.PlayOneShot("UI_close", 1f, null);
		this.uiAnimation.PlayAnimation(UIAppearAnimationEnum.SmallToScale, 0, null, null, 0, true).OnUpdate(delegate
		{
			this.maskPanel.color = new Color(0f, 0f, 0f, Mathf.Clamp(this.backGround.transform.localScale.x, 0f, 171f / 255f));
		}).OnComplete(delegate
		{
			UIMgr.Instance.HideUI(base.UIName, null);
		});
	}

	private void CaptureScreen()
	{
		// Both strings are drawn at x 375 (the id at y 330, the password at y 230) into textures
		// sized like accountImage, so all the pixel arrays share one index space.
		TextToTexture textureRenderer = new TextToTexture(this.customFont, 10, 10, this.kerningValue.perCharacterKerning, false);
		Texture2D texture2D = textureRenderer.CreateTextToTexture(PlayerProfile.LoadUserAccount().ToString(), 375, 330, this.accountImage.width, this.accountImage.height, 0.5f, 0.1f);
		Color32[] array = texture2D.GetPixels32(0);
		Texture2D texture2D2 = textureRenderer.CreateTextToTexture(PlayerProfile.LoadUserPasswrod(), 375, 230, this.accountImage.width, this.accountImage.height, 0.5f, 0.1f);
		Color32[] pixels = texture2D2.GetPixels32(0);
		// Where the id texture's red channel is below 128, the password pixel is used instead,
		// combining both texts into one array.
		for (int i = 0; i < array.Length; i++)
		{
			if ((int)array[i].r < 128)
			{
				array[i] = pixels[i];
			}
		}
		texture2D = this.MergeImage(new Texture2D[]
		{
			texture2D2,
			texture2D
		}, array);
		Color32[] imagePixels = this.accountImage.GetPixels32(0);
		// Second pass: pixels with red below 128 take the account image's pixel and the rest
		// become black, giving the final picture that is written as a JPG.
		for (int j = 0; j < array.Length; j++)
		{
			if ((int)array[j].r < 128)
			{
				array[j] = imagePixels[j];
			}
			else
			{
				array[j] = Color.black;
			}
		}
		texture2D = this.MergeImage(new Texture2D[]
		{
			texture2D,
			this.accountImage
		}, array);
		File.WriteAllBytes(this.capturedFilePath, texture2D.EncodeToJPG());
		SdkToU3d.SaveAccountImage(this.capturedFilePath);
	}

	public Texture2D MergeImage(Texture2D[] tex, Color32[] ranse)
	{
		// Only tex[0] sets the size; the pixel array must hold width*height entries, and the other
		// textures are not read.
		int width = tex[0].width;
		int height = tex[0].height;
		Texture2D texture2D = new Texture2D(width, height);
		int x = 0;
		int y = 0;
		texture2D.SetPixels32(x, y, width, height, ranse);
		texture2D.Apply();
		return texture2D;
	}

	public void SetContentText()
	{
		this.saveAccountText.text = TableMgr.GetLanguageValue(682);
		this.bindButtonText.text = TableMgr.GetLanguageValue(683);
		this.infoText.text = TableMgr.GetLanguageValue(684);
		// The table text holds literal backslash-n sequences, which are turned here into real line
		// breaks.
		this.infoText.text = this.infoText.text.Replace("\\n", "\n");
		this.usrdIDText.text = TableMgr.GetLanguageValue(685) + PlayerProfile.LoadUserAccount();
		this.passwordText.text = TableMgr.GetLanguageValue(686) + PlayerProfile.LoadUserPasswrod();
		this.titleText.text = TableMgr.GetLanguageValue(687);
	}

	public void SaveAccountToNative()
	{
		this.CaptureScreen();
	}

	public void BindFacebookID()
	{
		SoundMgr.Instance.PlayOneShot("UI_tap", 1f, null);
		// Without a saved Facebook id, a login starts with pause-timeout reconnects suppressed
		// until APCallBack's Facebook callbacks clear the flag. Otherwise an info popup opens with
		// the parameters 601, 690 and 1.
		if (string.IsNullOrEmpty(PlayerProfile.LoadFaceBookID()))
		{
			NetMgr.Instance.DisablePauseTimeoutReconnect = true;
			SdkToU3d.FacebookLogin();
		}
		else
		{
			UIMgr.Instance.ShowUI("InformUI", typeof(InformUICtrl), new int[]
			{
				601,
				690,
				1
			});
		}
	}

	public void BindFacebookFinish()
	{
		// Closes only while the panel is active, since the bind event can fire while the panel is
		// hidden.
		if (base.gameObject.activeInHierarchy)
		{
			this.CloseThisUI();
		}
	}
}
