/*
 * Represents an oil biological whose display follows its hunger state. AnimalInitData must run
 * first, because it caches the oil object, its Image and the bottle from fixed child indexes and
 * applies the level sprite and animator speed. StateChange then cycles Hungry, Normal and Full,
 * and ChangeOilAnimator shows each state. In Normal the bottle is hidden and the oil object tweens
 * back to its resting position before animating again. In Full the animation stops, the object
 * rises and the bottle appears.
 */
using UnityEngine;
using DG.Tweening;
using Random = UnityEngine.Random;

public class OilBase : BiologicalBase
{

    public AnimalState _state;
    private biologicalinfo mData;
    private Transform oilObj;
    private UnityEngine.UI.Image oilImage;
    public int level;

    private GameObject oilBottle;
    /// <summary>
    /// Resting local position of oilObj; the Normal state tweens back to it.
    /// </summary>
    Vector3 oriPos;

    public OilBase()
        : base(BiologicaType.Oil)
    {

    }

    /// <summary>
    /// 状态
    /// </summary>
    public AnimalState state
    {
        get { return _state; }
        set { _state = value; }
    }


    public override void AnimalInitData(int _onlyId, object animalState)
    {
        base.AnimalInitData(_onlyId, animalState);
        state = (AnimalState)animalState;
        // Child 1 of the root holds oilObj at index 0 and the bottle at index 1, and oilObj's
        // first child carries the Image.
        oilObj = transform.GetChild(1).GetChild(0);
        oilImage = oilObj.GetChild(0).GetComponent<UnityEngine.UI.Image>();
        oilImage.sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName("Oil_level_" + level);
        // oilBottle is null only before the first init, so oriPos is captured once. Later inits
        // keep it even if the Full state moved the object to y 230.
        if (oilBottle == null)
        {
            oriPos = oilObj.transform.localPosition;
        }
        oilImage.SetNativeSize();
        oilBottle = transform.GetChild(1).GetChild(1).gameObject;
        ChangeOilAnimator(0);
        // Animator speed equals level, so level 0 freezes the animation and level 2 plays it twice
        // as fast.
        oilObj.GetComponent<Animator>().speed = level;
    }

    public void ChangeOilImage(int index)
    {
        level = index;
        oilImage.sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName("Oil_level_" + level);
        oilImage.SetNativeSize();
        oilObj.GetComponent<Animator>().speed = level;
    }
    public void StateChange()
    {
        // The cycle is Hungry to Normal, Normal to Full, and Full to Normal. Only Full to Normal
        // passes -1, which selects the fixed 0.5 s return.
        switch (state)
        {
            case AnimalState.Hungry:
                state = AnimalState.Normal;
                ChangeOilAnimator(0);
                break;
            case AnimalState.Normal:
                state = AnimalState.Full;
                ChangeOilAnimator(0);
                break;
            case AnimalState.Full:
                state = AnimalState.Normal;
                ChangeOilAnimator(-1);
                break;
            default:
                break;
        }
    }

    private void oilCallBack(object obj)
    {
        oilObj.GetComponent<Animator>().enabled = true;
    }

    private void ChangeOilAnimator(int i)
    {
        // Acts on the state the caller already set; in the Hungry state nothing visible changes.
        switch (state)
        {
            case AnimalState.Hungry:
                state = AnimalState.Hungry;
                break;
            case AnimalState.Normal:
                state = AnimalState.Normal;
                if (oilObj == null)
                {
                    return;
                }
                oilBottle.SetActive(false);
                // The animator stays off while the tween moves the object, and is re-enabled when
                // the move completes.
                oilObj.GetComponent<Animator>().enabled = false;
                // With -1 the return takes 0.5 s. Otherwise the integer Random.Range(0, 5) gives 0
                // to 4, so the move takes 0 to 0.4 s and wells resume their animation at different
                // times.
                if (i == -1)
                {
                    oilObj.DOLocalMove(oriPos, 0.5f).SetEase(Ease.Linear).OnComplete(() =>
                    {
                        oilObj.GetComponent<Animator>().enabled = true;
                    });
                }
                else
                {
                    float delayTime=Random.Range(0, 5)*0.1f;
                    oilObj.DOLocalMove(oriPos, delayTime).SetEase(Ease.Linear).OnComplete(() =>
                    {
                        oilObj.GetComponent<Animator>().enabled = true;
                    });
                }
                break;
            case AnimalState.Full:
                state = AnimalState.Full;
                // In Full the animation stops, oilObj rises to local y 230 with x and z kept, and
                // the bottle becomes visible.
                oilObj.GetComponent<Animator>().enabled = false;
                oilObj.localPosition = new Vector3(oilObj.localPosition.x,230, oilObj.localPosition.z);
                oilBottle.SetActive(true);
                break;
            default:
                break;
        }


    }
}
