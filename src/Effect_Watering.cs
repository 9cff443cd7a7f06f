/*
 * Pooled sprite effect that appears at full color and scale, then after 1.25 seconds shrinks to
 * half size and fades out over 0.4 seconds before returning to the pool.
 */
using UnityEngine;
using DG.Tweening;

public class Effect_Watering : EffectBase {

    readonly Color ANIMATION_COLOR = new Color(1, 1, 1, 0);
    readonly Vector3 ANIMATION_Scale = new Vector3(.5f, .5f, .5f);

    SpriteRenderer sprite;

    void Awake()
    {
        sprite = transform.GetChild(0).GetComponent<SpriteRenderer>();
    }

    public override void InitData(Vector3 _pos)
    {
        base.InitData(_pos);

        // A reused object keeps the faded color and shrunken scale, so both are restored here.
        sprite.color = Color.white;
        sprite.transform.localScale = Vector3.one;
        Timer.AddDelayFunc(1.25f, OnDesEffect);
    }

    public override void OnDesEffect()
    {
        base.OnDesEffect();

        sprite.transform.DOScale(ANIMATION_Scale, 0.4f);
        sprite.DOColor(ANIMATION_COLOR, 0.4f).OnComplete(() =>
        {
            // The return waits for the fade to finish, so the object leaves the scene fully
            // transparent.
            mSimplePool.DesGo<Effect_Watering>(this);
        });
    }
}
