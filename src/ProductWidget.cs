/*
 * Pooled UI image: OnCreate stores the pool, OnUse reactivates the image and restores it to opaque
 * white, and DesGameObject hands it back.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ProductWidget : MonoBehaviour, IPool
{
    private SimplePool mSimplePool;
    public Image image;
    public void OnCreate(SimplePool poolMgr, PrefabPool pool)
    {
        this.mSimplePool = poolMgr;
    }

    public void OnDes()
    {
    }

    public void OnUse()
    {
        gameObject.SetActive(true);
        image.color = new Color(1, 1, 1, 1);
    }

    public void DesGameObject()
    {
        mSimplePool.DesGo(this);
    }
}
