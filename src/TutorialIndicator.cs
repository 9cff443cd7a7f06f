/*
 * Controls one tutorial step's on-screen pointer. It forwards next-step and reactivate clicks to
 * the owner through events and can show the next button after a delay. It swaps a Spine hint for
 * plain content when hidden, and brings the Spine hint back after a period without input. If a
 * watering sprite is assigned, coroutines loop a pop-in and fade effect while the object stays
 * active.
 */
using System;
using System.Collections;
using DG.Tweening;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class TutorialIndicator : MonoBehaviour
{
    public Action<TutorialIndicator> Event_OnNextStepButtonClick;
    public Action<TutorialIndicator> Event_OnReActiveButtonClick;

    public int index;
    public RectTransform arrow;
    public RectTransform arrow1;

    public Button nextStepButton;
    public Button reActiveButton;
    public bool delayShowNextStepButton;

    // 箭头动画
    public SkeletonGraphic waterSkeleton;
    public GameObject spineObj;
    public GameObject noSpineContent;
    public Button hideSpineButton;
    public SpriteRenderer wateringSprite;
    public bool repeatSpineWhenNoOperation;

    /// <summary>
    /// Target of the fade: white with zero alpha, so the sprite fades out without changing hue.
    /// </summary>
    private readonly Color ANIMATION_COLOR = new Color(1, 1, 1, 0);
    private readonly Vector3 ANIMATION_Scale = new Vector3(0.5f, 0.5f, 0.5f);

    private float showFirstEffectTime = 2.5f;
    private float showLoopEffectTime = 3.8333333f;
    /// <summary>
    /// The loop shows the sprite at full size, holds it for closeEffectTime, starts the fade, then
    /// waits showLoopEffectTime before the next pop. One cycle is about 4.83 seconds after the
    /// first 2.5-second wait.
    /// </summary>
    private float closeEffectTime = 1f;

    public float delayShowNextStepButtonTime = 3.5f;

    public float noOperationTime = 5f;
    private float noOperationTimer = 0;

    #region Unity Methods

    void Awake()
    {
        if (nextStepButton != null)
        {
            nextStepButton.onClick.AddListener(OnNextStepButtonClick);
        }

        if (reActiveButton != null)
        {
            reActiveButton.onClick.AddListener(OnReActiveButtonClick);
        }

        if (hideSpineButton != null)
        {
            hideSpineButton.onClick.AddListener(OnHideSpineButtonClick);
        }
    }

    void Start()
    {
        if (null != arrow && null != arrow1)
        {
            arrow.gameObject.SetActive(true);
            arrow1.gameObject.SetActive(false);
        }
    }

    void Update()
    {
        // Holding the left mouse button resets the idle timer, so the Spine hint comes back only
        // after noOperationTime seconds with no press.
        if (Input.GetMouseButton(0))
        {
            noOperationTimer = 0;
        }

        // The idle count runs only while the Spine hint is hidden and both objects are assigned.
        if (null != spineObj && null != noSpineContent && spineObj.activeSelf == false)
        {
            noOperationTimer += Time.deltaTime;
            if (noOperationTimer >= noOperationTime)
            {
                noOperationTimer = 0;
                spineObj.gameObject.SetActive(true);
                noSpineContent.SetActive(false);
            }
        }
    }

    #endregion

    void OnNextStepButtonClick()
    {
        if (null != Event_OnNextStepButtonClick)
        {
            Event_OnNextStepButtonClick(this);
        }
    }

    void OnReActiveButtonClick()
    {
        if (null != Event_OnReActiveButtonClick)
        {
            Event_OnReActiveButtonClick(this);
        }
    }

    void OnHideSpineButtonClick()
    {
        // Assumes spineObj and noSpineContent are both assigned whenever hideSpineButton is.
        spineObj.SetActive(false);
        noSpineContent.SetActive(true);
    }

    public void Show()
    {
        gameObject.SetActive(true);

        // When plain content exists, each Show starts with the Spine hint hidden, so the idle
        // timer in Update decides when it appears.
        if (null != noSpineContent)
        {
            spineObj.SetActive(false);
            noSpineContent.SetActive(true);
        }

        if (nextStepButton != null)
        {
            if (delayShowNextStepButton)
            {
                nextStepButton.gameObject.SetActive(false);
                StartCoroutine(DelayShowNextStepButton());
            }
            else
            {
                nextStepButton.gameObject.SetActive(true);
            }
        }

        if (null != wateringSprite)
        {
            // Resets the skeleton's animation state, then hides the sprite until the first effect
            // runs after showFirstEffectTime.
            waterSkeleton.Initialize(true);
            wateringSprite.gameObject.SetActive(false);
            StartCoroutine(OnShowEffect(showFirstEffectTime));
        }
        if (arrow != null)
        {
            arrow.gameObject.SetActive(true);
        }
    }

    public void Hide()
    {
        gameObject.SetActive(false);
        if (arrow != null)
        {
            arrow.gameObject.SetActive(false);
        }
    }

    public IEnumerator OnShowEffect(float delayTime)
    {
        yield return new WaitForSeconds(delayTime);

        wateringSprite.color = Color.white;
        // The 100 factor sets the sprite's full scale; the fade shrinks it to half of that.
        wateringSprite.transform.localScale = Vector3.one * 100;
        wateringSprite.gameObject.SetActive(true);

        StartCoroutine(OnDesEffect());
    }

    public IEnumerator OnDesEffect()
    {
        yield return new WaitForSeconds(closeEffectTime);

        wateringSprite.transform.DOScale(ANIMATION_Scale * 100, 0.4f);
        wateringSprite.DOColor(ANIMATION_COLOR, 0.4f).OnComplete(() =>
        {
            wateringSprite.gameObject.SetActive(false);
        });

        // The loop re-arms only while this GameObject is active; Hide deactivates it, which also
        // stops the running coroutines.
        if (gameObject.activeSelf)
        {
            StartCoroutine(OnShowEffect(showLoopEffectTime));
        }
    }

    public void SwitchArrow()
    {
        if (null != arrow && null != arrow1)
        {
            arrow.gameObject.SetActive(!arrow.gameObject.activeSelf);
            // Reads arrow's new state after the toggle, so arrow1 always ends opposite to arrow.
            // Example: arrow on becomes off, and arrow1 turns on.
            arrow1.gameObject.SetActive(!arrow.gameObject.activeSelf);
        }
    }

    private IEnumerator DelayShowNextStepButton()
    {
        yield return new WaitForSeconds(delayShowNextStepButtonTime);
        nextStepButton.gameObject.SetActive(true);
    }
}
