/*
 * Holds the list of payment types the popup offers and the callback that runs a normal purchase,
 * with Awake storing the instance in Instance for static access. RequestOpenThirdPartyPayment
 * clears the list and posts package, system and version to the switch endpoint. A parsed reply
 * adds NormalPay and PayPal, and sets PaymentOpen only when the result is OK. BindBuyFunction
 * replaces the callback and opens ThirdPartyPaymentUI, whose normal-pay choice later calls
 * BuyFunction.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/*
* 创建时间: 	      2016年07月04日
* 所属功能：	   第三方支付数据模型
* 备注：n/a	
*主要功能：
*      发送第三方支付请求
* */
public class ThirdPartyPaymentModel : MonoBehaviour
{
    public Action Event_BuyFun;
    /// <summary>
    /// 是否打开支付方式
    /// </summary>
    private bool paymentOpen;
    public bool PaymentOpen
    {
        get { return paymentOpen; }
        set { paymentOpen = value; }
    }

    public static ThirdPartyPaymentModel Instance;
    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Read by ThirdPartyPaymentUI to decide how many items to show and in what order.
    /// </summary>
    public List<PurchaseType> purchaseType = new List<PurchaseType>();
    /// <summary>
    /// 请求支付方式
    /// </summary>
    public void RequestOpenThirdPartyPayment()
    {
        purchaseType.Clear();
        StartCoroutine(GetPaymentStatus());
    }
    /// <summary>
    /// 大厅显示弹窗时通过接口发送
    /// </summary>
    public void VerifyUnfinishedOrder()
    {
        StartCoroutine(VerifyOrder());
    }
    /// <summary>
    /// 请求支付方式
    /// </summary>
    IEnumerator GetPaymentStatus()
    {
        PaymentOpen = false;//首先保持关闭
        string appVersionNumber = SdkToU3d.GetTheVersionNumber();
        WWWForm form = new WWWForm();
        if (GameData.PackageType)
        {
            form.AddField("package", "main_android");
        }
        else
        {
            form.AddField("package", "backup_package");
        }
        form.AddField("system", "android");
        form.AddField("version", appVersionNumber);
        WWW requestStatus = new WWW(GameData.GetPHPServerUrl(PHPServetType.ThirdPaySwitch), form);
        yield return requestStatus;
        // On a request error the list stays empty after the earlier Clear.
        if (string.IsNullOrEmpty(requestStatus.error))//无错误
        {
            if (requestStatus.isDone)
            {
                LitJson.JsonData data = LitJson.JsonMapper.ToObject(requestStatus.text);
                string result = data["result"].ToString();
                // Both types are added whenever the reply parses, even when PaymentOpen ends up
                // false.
                purchaseType.Add(PurchaseType.NormalPay);
                purchaseType.Add(PurchaseType.PayPal);
                if (string.Equals(result, "OK"))
                {
                    PaymentOpen = true;
                }
                else
                {
                    PaymentOpen = false;
                }
            }
        }
        else
        {
            PaymentOpen = false;
        }
    }
    IEnumerator VerifyOrder()
    {
        WWWForm form = new WWWForm();
        form.AddField("memberId", GamePlayerModel.UserData.Id);
        string url = GameData.GetPHPServerUrl(PHPServetType.PayPalUnOrder);
        WWW result = new WWW(url, form);
        yield return result;
        if (!string.IsNullOrEmpty(result.error))
        {
            Debug.LogError(result.error);
        }
        else
        {
            // Only the error is checked; the reply body is not read.
            WelvaroDebug.Log("ThirdPartyPaymentModel: ", "发送认证订单成功", WelvaroDebug.SymbolType.Tag_Zzz);
        }
    }

    public void BuyFunction()
    {
        if (Event_BuyFun != null)
        {
            Event_BuyFun();
        }
    }

    public void BindBuyFunction(Action buyDelegate, PurchaseProductName type)
    {
        // Clearing first leaves exactly one bound delegate, so a second bind replaces the callback
        // rather than adding to it.
        Event_BuyFun = null;
        Event_BuyFun += buyDelegate;
        UIMgr.Instance.ShowUI("ThirdPartyPaymentUI", typeof(ThirdPartyPaymentUI), type);
    }
}
