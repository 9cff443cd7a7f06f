/*
 * Runs a short step-by-step guide in a dialog. The starting step is read from PlayerPrefs key
 * "Intermediatehelp", with 1 as the default, and the guide runs only from step 1. Each step shows
 * stopTip and sets the Jishi countdown. Update hides stopTip once the countdown falls below zero,
 * and TipOnePlace ignores clicks while it is shown. TipOnePlace moves step 1 to 2, closes the
 * parent at step 2, and at step 3 hides the dialog area and tip. It reports the new step through
 * Event_TipOnePlaceChanged.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Intermediatehelp : MonoBehaviour
{
	public Action<int> Event_TipOnePlaceChanged;
    /// <summary>
    /// Set in Awake to the most recently woken instance.
    /// </summary>
    public static Intermediatehelp Instance;
    public Text DialogText;
    public ChangeSpriteMater SpriteImage;
    public GameObject XianZhiTip;
    public GameObject DialogClickArea;
    public int CurrentState;
    private Vector3 postion;
    public GameObject stopTip;

    /// <summary>
    /// Counts down in Update. It starts at 2, so stopTip hides about two seconds after the object
    /// starts updating.
    /// </summary>
    private float Jishi = 2;
    private float WaitTime = 0.5f;

    private void Awake()
    {
        Instance = this;

    }
    void Update()
    {
        Jishi -= Time.deltaTime;
        if(Jishi < 0)
        {
            stopTip.SetActive(false);
        }
    }
    public void StartIntermediateHelp(Vector3 Postion)
    {
        CurrentState = PlayerPrefs.GetInt("Intermediatehelp", 1);
        if (CurrentState == 1)
        {
            // The stored position is where TipOnePlace later places XianZhiTip.
            postion = Postion;
            GameDef.StartIntermediateHouse = true;
            DialogClickArea.SetActive(true);
            XianZhiTip.SetActive(false);
            resfseState();
        }
    }
    public void StartNewDialogText(string Text, Sprite ChangeSprite = null)
    {
        DialogText.text = Text;
        if (ChangeSprite != null)
        {
            SpriteImage.GetComponent<Image>().sprite = ChangeSprite;
        }
        // Recomputes the material rectangle every time, so a new sprite is matched even when the
        // caller passes none.
        SpriteImage.ChangeSpriteCircle();
    }
    public void resfseState()
    {
        if (CurrentState == 1)
        {
            // Blocks TipOnePlace for WaitTime (0.5 s) while the first text, language entry 936, is
            // shown.
            Jishi = WaitTime;
            stopTip.SetActive(true);
            DialogClickArea.SetActive(true);
            XianZhiTip.SetActive(false);
            StartNewDialogText(TableMgr.GetLanguageValue(936));

        }
    }

    public void TipOnePlace()
    {
        // Clicks count only once the countdown has hidden stopTip.
        if (stopTip.activeSelf == false)
        {
            if (CurrentState == 1)
            {
                CurrentState++;
                Jishi = 0.5f;
                stopTip.SetActive(true);
                DialogClickArea.SetActive(false);
                XianZhiTip.SetActive(true);
                // Uses the stored x and y but keeps the tip's own z.
                XianZhiTip.transform.position = new Vector3(postion.x, postion.y, XianZhiTip.transform.position.z);
            }
            else if (CurrentState == 2)
            {
                // Step 2 resets to 1 and hides the whole parent object.
                CurrentState = 1;
                transform.parent.gameObject.SetActive(false);
            }
            else if (CurrentState == 3)
            {
                DialogClickArea.SetActive(false);
                XianZhiTip.SetActive(false);
            }
            if (this.Event_TipOnePlaceChanged != null)
            {
                this.Event_TipOnePlaceChanged(CurrentState);
            }
        }
    }
    public void TipInviteFriendButtonPlace()
    {
        // Moves to the next step without the stopTip check that TipOnePlace uses, and shows
        // language entry 937.
        CurrentState++;
        Jishi = 0.5f;
        stopTip.SetActive(true);
        DialogClickArea.SetActive(true);
        XianZhiTip.SetActive(false);
        StartNewDialogText(TableMgr.GetLanguageValue(937));
    }
}
