/*
 * Defines a UI panel with image, appearance animation and tween fields. It returns an empty
 * FindNames list, and its Show override does nothing.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LoadingNetUICtrl : UGUIUIBase
{
    public Image loadingImage;
    public UIAppearAnimation selfAnimation;
    private Tweener startLoading;

    protected override List<string> FindNames
    {
        get
        {
            // A new empty list is built on every read.
            return new List<string>
            {
            };
        }
    }

    public override void Show(object param1)
    {
    }
}
