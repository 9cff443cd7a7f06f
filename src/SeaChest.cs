/*
 * Pooled chest-opening effect on a canvas. PlayOpenAnimation fades a mask in, shows the Spine
 * chest animation, invokes the caller's callback, then fades the mask out and returns itself to
 * the pool. OnCreate has to run before playing, because it sets the pool, the canvas camera and
 * the mask image.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;
using Spine.Unity;

public class SeaChest : MonoBehaviour, IPool {

    public SkeletonAnimation chestSpineAnimation;
    SimplePool simplePool;
    Image maskImage;
    public void PlayOpenAnimation(System.Action endCallback)
    {
        maskImage.color = MathUtilLite.ColorB;
        maskImage.DOColor(MathUtilLite.ColorMask, 0.5f);
        // Measured from the call, the chest appears at 0.25, the callback runs at 0.25+0.75, and
        // the two-second fade-out starts at 0.25+1.75.
        Timer.AddDelayFunc(0.25f, () =>
        {
            this.chestSpineAnimation.gameObject.SetActive(true);
            this.chestSpineAnimation.AnimationName = "Chest";
            Timer.AddDelayFunc(0.75f, () =>
            {
                if(endCallback != null) endCallback();
            });
            Timer.AddDelayFunc(1.75f, () =>
            {
                maskImage.DOColor(MathUtilLite.ColorB, 2f).OnComplete(delegate ()
                {
                    // The animation name is cleared and the chest hidden as the effect returns to
                    // the pool, so the next play starts from a hidden chest.
                    simplePool.DesGo(this);
                    this.chestSpineAnimation.AnimationName = null;
                    this.chestSpineAnimation.gameObject.SetActive(false);
                });
            });
        });
    }

    #region IPool Interface
    public void OnCreate(SimplePool poolMgr, PrefabPool pool)
    {
        this.simplePool = poolMgr;
        transform.GetComponent<Canvas>().worldCamera = AppMgr.Instance.mainCamera;
        maskImage = transform.Find("mask").GetComponent<Image>();
    }

    public void OnDes()
    {
    }

    public void OnUse()
    {
    }
    #endregion
}
