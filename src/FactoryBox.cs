/*
 * Displays one production slot in a factory, showing or hiding the produced item's icon and a
 * matching silhouette mask image while keeping the two in sync. Awake hides the mask object and
 * both images, so a box starts empty until SetProductIcon is called with a product id. The slot's
 * data travels with it in BoxData, which this class only stores.
 */
using Spine.Unity;
using RALREREL;
using UnityEngine;
using UnityEngine.UI;

public class FactoryBox : MonoBehaviour
{
    /// <summary>
    /// 当前工厂盒子的生产对象图片
    /// </summary>
    public Image producedIconImage;
    /// <summary>
    /// 当前工厂盒子的动画组件
    /// </summary>
    public Spine.Unity.SkeletonGraphic boxSkeletonAnimator;

    public Animator boxAnimator;
    /// <summary>
    /// 当前工厂盒子启动后 在进度完成前的遮罩 默认不会开启
    /// </summary>
    public GameObject boxMask;
    /// <summary>
    /// 当前工厂盒子启动后 在进度完成前遮罩的Canvas组件 Graphic.Material 材质加入 UISilhouetteRunTime shader 以使用自定义遮罩效果
    /// 添加一个ShadowMaterialPropies组件给自身 便可以配置此Canvas组件的所需参数
    /// </summary>
    public Image maskProImage;
    /// <summary>
    /// 控制当前工厂盒子是否显示高光
    /// </summary>
    public GameObject boxHighlight;
    /// <summary>
    /// 当前工厂盒子的RectTrans组件
    /// </summary>
    public RectTransform boxRectTransform;
    /// <summary>
    /// 盒子盖
    /// </summary>
    public Transform boxCover;

    private FactoryBoxData boxData;
    public FactoryBoxData BoxData { get { return boxData; } set { boxData = value; } }

    void Awake()
    {
        boxMask.SetActive(false);
        producedIconImage.enabled = false;
        maskProImage.enabled = false;
    }

    /// <summary>
    /// The sprite is looked up using the product id as its name; the mask copies the same sprite
    /// and native size so the silhouette lines up with the icon.
    /// </summary>
    public void SetProductIcon(int proId)
    {
        producedIconImage.enabled = true;
        producedIconImage.sprite = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName(proId.ToString());
        producedIconImage.SetNativeSize();
        maskProImage.enabled = true;
        maskProImage.sprite = producedIconImage.sprite;
        maskProImage.SetNativeSize();
    }

    /// <summary>
    /// Hides both images together and leaves boxMask as it is.
    /// </summary>
    public void ProduceIconImageEnable()
    {
        producedIconImage.enabled = false;
        maskProImage.enabled = false;
    }

    void RefreshBoxData()
    {
        
    }
}
