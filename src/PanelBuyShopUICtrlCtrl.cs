/*
 * Drives a shop window with three tabs, each a button paired with a content panel, which are wired
 * up by name as the base class reports child components. The third tab lists friendship-point
 * products, and OnShow rebuilds this list from the table by cloning a template item. Opening and
 * closing play a UIAppearAnimation tween whose scale also drives the backdrop alpha. isOpen is
 * shared between the main window and the npfMask popup: the popup sets it false while shown, which
 * blocks closing the window until the popup closes again.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using System.Collections.Generic;

public class PanelBuyShopUICtrlCtrl : UGUIUIBase
{
	FindComponent mGameObject;
	FindComponent mProductUI;
	/// <summary>
	/// Filled by OnUGUIComponentInit. Index i of the buttons goes with index i of the panels.
	/// </summary>
	GameObject[] threeStuffPanel = new GameObject[3];
	GameObject[] threeStuffBtn = new GameObject[3];
	/// <summary>
	/// Currently selected panel and button. ShowPanel and SwitchPanel hide the old ones through
	/// these fields.
	/// </summary>
	GameObject lastChooseStuffPanle;
	GameObject lastChooseStuffBtn;

	UIAppearAnimation UIaa;
	bool isOpen = false;
	Transform lastGameObj;

    //好友点item
	GameObject FriendItem;
    public GameObject npfMask;
    public GameObject buyMask;

    APItemModelStruct aDater;


    public Text barText;

    /// <summary>
    /// Order matters: OnUGUIComponentInit matches each name by its index, 0 to 6.
    /// </summary>
    public List<string> mFindNames = new List<string>()
    {
        "GameObject",
        "ProductUI",
        "Mask",
        "Close",
        "nfpMask",
        "baText",
        "buyMask",
    };
    protected override void OnUGUIComponentInit(FindComponent com)
    {
        UIaa = GetComponent<UIAppearAnimation>();

        // The first three children are the tab buttons. Child 0 of each is the selected look and
        // child 1 the clickable unselected look, as ShowPanel toggles them.
        if (com.CacheGameobject.name == mFindNames[0])
        {
            mGameObject = com;

            for (int i = 0; i < threeStuffBtn.Length; i++)
            {
                threeStuffBtn[i] = mGameObject.transform.GetChild(i).gameObject;
            }

            lastChooseStuffBtn = threeStuffBtn[0];

			// Each listener captures a fixed tab index.
			threeStuffBtn[0].transform.GetChild(1).GetComponent<Button>().onClick.AddListener(
				delegate() {SwitchPanel(0);}
			);

			threeStuffBtn[1].transform.GetChild(1).GetComponent<Button>().onClick.AddListener(
				delegate() {SwitchPanel(1);}
			);

			threeStuffBtn[2].transform.GetChild(1).GetComponent<Button>().onClick.AddListener(
				delegate() {SwitchPanel(2);}
			);

        }
        else if (com.CacheGameobject.name == mFindNames[1])
        {
            mProductUI = com;

            for (int i = 0; i < threeStuffPanel.Length; i++)
            {
                // Each content panel is the first child of a ProductUI child. The friend panel's
                // parent is toggled separately to show or hide that tab.
                threeStuffPanel[i] = mProductUI.transform.GetChild(i).GetChild(0).gameObject;
            }

            lastChooseStuffPanle = threeStuffPanel[0];
			// Template for friend-point items, cloned in OnShow when there are more products than
			// children.
			FriendItem = threeStuffPanel [2].transform.GetChild (0).gameObject;
            threeStuffPanel[2].transform.parent.gameObject.SetActive(false);
        }
        else if (com.CacheGameobject.name == mFindNames[2])
        {
            // Clicking the mask also closes the window.
            com.GetListener().onClick = CloseThisUI;
        }
        else if (com.CacheGameobject.name == mFindNames[3])
        {
            com.GetListener().onClick = CloseThisUI;
        }
        else if (com.CacheGameobject.name == mFindNames[4])
        {
            // Clicking the npfMask popup closes only the popup.
            npfMask = com.gameObject;
            com.GetListener().onClick = CloseFriendPanel;
        }
        else if (com.CacheGameobject.name == mFindNames[5])
        {
            barText = com.YKText;
            barText.text = TableMgr.GetLanguageValue(557);
        }
        else if (com.CacheGameobject.name == mFindNames[6])
        {
            buyMask = com.gameObject;
        }
    }

    protected override List<string> FindNames
    {
        get
        {
            return mFindNames;
        }
    }

    protected override void OnCreate()
    {
        //此监听事件是在点击此购物界面item item中有用到此监听,购买成功消失金币界面的金币,
        APCallBack.Event_RefreshPurchasePrice +=ReshfreshUI;

        BuyBtn.Delegate_FriendshipPointBuyProduct += FriendShipPointBuyProduct;
    }
    protected override void OnShow(object param1)
    {
        SoundMgr.Instance.PlaySound("UI_open");
        // Repeated show calls are ignored while the window is open.
        if (!isOpen)
        {
            // Expects an object[]: [0] is a Transform to hide while the shop is open, and [1] is
            // the int tab index to select.
            object[] param = param1 as object[];
            lastGameObj = param[0] as Transform;
            if (lastGameObj != null)
            {
                lastGameObj.gameObject.SetActive(false);
            }

            //隐藏此类型的buy对象
			Dictionary<string,int > dcInfo=TableMgr.Instance.GetProductionFirendPoinSellInfo();
			Dictionary<string,int>.Enumerator enume=dcInfo.GetEnumerator();

		    GameObject gd = null;

			// Hides surplus list items beyond the number of products.
			for(int i=0;i< threeStuffPanel [2].transform.childCount ;i++){

				if(i>=dcInfo.Count){
					threeStuffPanel [2].transform.GetChild (i).gameObject.SetActive (false);
				}

			}

			// Copies the dictionary into parallel arrays in enumeration order, so item i gets the
			// key and value of entry i.
			string[ ] strDater= new string[dcInfo.Count];
			int[] IntDater = new int[dcInfo.Count];
			int m=0;
			//读取道具数据
			while(enume.MoveNext()){
					
				strDater[m]=enume.Current.Key;
				IntDater[m] = enume.Current.Value;
				m++;
			}
			//动态创建按钮
			for(int i=0;i< dcInfo.Count ;i++){

				if(i>=threeStuffPanel [2].transform.childCount){

					gd = GameObject.Instantiate (FriendItem);
					gd.name=i.ToString() ;
					gd.transform.SetParent (threeStuffPanel[2].transform, false);
					gd.transform.localScale = Vector3.one;
				
				}
			}
			//初始化值
			for(int i=0;i< dcInfo.Count;i++){
				threeStuffPanel [2].transform.GetChild (i).GetComponent<BuyBtn> ().initValue(strDater[i],IntDater[i],2,base.transform);
				//设置其显示
				threeStuffPanel [2].transform.GetChild (i).gameObject.SetActive (true);
			}
            buyMask.SetActive(false);
			// Selects the requested tab without playing the tap sound.
			ShowPanel((int)param[1]);
            npfMask.SetActive(false);
            
            UIaa.PlayAnimation(UIAppearAnimationEnum.BigToScale).OnStart(() =>
            {
                transform.GetChild(0).gameObject.SetActive(true);
            }).OnUpdate(() =>
            {
                // Backdrop alpha follows the scale but is capped at 170/255. At scale 0.5 the
                // alpha is 0.5; at scale 1 it is about 0.67.
                transform.GetChild(0).GetComponent<Image>().color = new Color(0, 0, 0, Mathf.Clamp(transform.GetChild(1).transform.localScale.x, 0, 170.0f / 255));
            }).OnComplete(() =>
            {
                isOpen = true;
            });
        }
    }
    protected override void OnHide(object param1)
    {
        // Raises a PlayerDate event each time the window is hidden.
        PlayerDate.Instance.SendEvent(19, null);
    }

    //购买处理 好友点物品
    void FriendShipPointBuyProduct(int friendPointCount, Vector3 friendPointPos, string producId, Vector3 productPosition)
    {
        // A purchase that leaves exactly zero points is allowed.
        if (GamePlayerModel.UserData.FriendshipPoint - friendPointCount >= 0)
        {
			// Sends the point deduction and the warehouse addition to the server, then updates
			// local data with fly animations.
			NetMgr.SendActImportantData(RALREREL.IMPORTANT_DATA_TYPE.IMPORTANT_DATA_TYPE_FRIEND_POINT,(uint)Mathf.Abs(friendPointCount),RALREREL.CLIENT_REQUEST_ACT_TDATA_YPE.CLIENT_REQUEST_ACT_TDATA_YPE_DEC,RALREREL.CLIENT_REQUEST_IMPROTANT_DATA_TYPE.CLIENT_UPDATE_IMPORTANT_DATA);
            NetMgr.SendActWarehouseData(uint.Parse(producId), 1, true, RALREREL.CLIENT_REQUEST_ACT_TDATA_YPE.CLIENT_REQUEST_ACT_TDATA_YPE_ADD);
            GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.friendshipPoint, -friendPointCount, friendPointPos);

            WarehouseModel.AddItemWithFlyAnimation(int.Parse(producId), 1, productPosition);
        }
        else
        {
            // When points run short, animates target 1 and shows the npfMask popup, with its alpha
            // capped at 186/255.
            UIaa.PlayAnimation(UIAppearAnimationEnum.BigToScale, 1).OnStart(() =>
            {
                SoundMgr.Instance.PlaySound("UI_open");
                npfMask.SetActive(true);
            }).OnUpdate(() =>
            {
                npfMask.GetComponent<Image>().color = new Color(0, 0, 0, Mathf.Clamp(UIaa.Tagerttransform[1].localScale.x, 0, 186.0f / 255));
            }).OnComplete(() =>
            {
                // isOpen false marks the popup as open: CloseThisUI is ignored and
                // CloseFriendPanel becomes active.
                isOpen = false;

            });
        }

    }

    void CloseThisUI(GameObject go)
    {
        SoundMgr.Instance.PlayOneShot("UI_close");
        if (isOpen)
        {
            // If no tween is returned, nothing happens and the hidden transform stays hidden.
            Tweener t1= UIaa.PlayAnimation(UIAppearAnimationEnum.SmallToScale);
            if (t1 != null)
            {
                if (lastGameObj != null)
                {
                    lastGameObj.gameObject.SetActive(true);
                }
                t1.OnUpdate(() =>
                {
                    transform.GetChild(0).GetComponent<Image>().color = new Color(0, 0, 0, Mathf.Clamp(transform.GetChild(1).transform.localScale.x, 0, 170.0f / 255));
                }).OnComplete(() =>
                {
                    isOpen = false;
                    transform.GetChild(0).gameObject.SetActive(false);
                    // The UI manager hides the window only after the shrink finishes.
                    UIMgr.Instance.HideUI(UIName);
                });
            }
        }


    }
    //隐藏好友点购买界面
    public void CloseFriendPanel(GameObject go)
    {
        // Acts only while the popup is up.
        if (!isOpen)
        {
            Tweener t1 = UIaa.PlayAnimation(UIAppearAnimationEnum.SmallToScale,1);
            if (t1 != null)
            {
                t1.OnUpdate(() =>
                {
                    // The 0.1 offset makes the popup fade out slightly ahead of the shrink.
                    npfMask.GetComponent<Image>().color = new Color(0, 0, 0, Mathf.Clamp(UIaa.Tagerttransform[1].localScale.x - 0.1f, 0, 186.0f / 255));
                }).OnComplete(() =>
                {
                    isOpen = true;
                    npfMask.SetActive(false);
                });
            }
            SoundMgr.Instance.PlaySound("UI_close");
        }
    }
    /// <summary>
    /// Used when opening. Unlike SwitchPanel, it plays no sound and resets the friend list position
    /// even if the tab is unchanged.
    /// </summary>
    void ShowPanel(int i)
    {
        if (lastChooseStuffPanle != threeStuffPanel[i])
        {
            lastChooseStuffPanle.SetActive(false);
            threeStuffPanel[i].SetActive(true);
            if(i == 2)
            {
                threeStuffPanel[i].transform.parent.gameObject.SetActive(true);           
            }
            else
            {    
                threeStuffPanel[2].transform.parent.gameObject.SetActive(false);           
            }
            lastChooseStuffPanle = threeStuffPanel[i];

            lastChooseStuffBtn.transform.GetChild(0).gameObject.SetActive(false);
            lastChooseStuffBtn.transform.GetChild(1).gameObject.SetActive(true);

            threeStuffBtn[i].transform.GetChild(0).gameObject.SetActive(true);
            threeStuffBtn[i].transform.GetChild(1).gameObject.SetActive(false);
            lastChooseStuffBtn = threeStuffBtn[i];
        }

        // Resets the friend list's scroll position on every show.
        threeStuffPanel[2].transform.localPosition = new Vector3(0, 284, 0);


    }
    public void SwitchPanel(int i)
    {
        // Compares buttons, not panels. Tapping the current tab does nothing, not even the sound.
        if (lastChooseStuffBtn != threeStuffBtn[i])
        {
            lastChooseStuffPanle.SetActive(false);
            threeStuffPanel[i].SetActive(true);
            if (i == 2)
            {
				threeStuffPanel[2].transform.localPosition = new Vector3(0, 284, 0);
                threeStuffPanel[i].transform.parent.gameObject.SetActive(true);

            }
            else
            {
                threeStuffPanel[2].transform.parent.gameObject.SetActive(false);
            }
            lastChooseStuffPanle = threeStuffPanel[i];

            lastChooseStuffBtn.transform.GetChild(0).gameObject.SetActive(false);
            lastChooseStuffBtn.transform.GetChild(1).gameObject.SetActive(true);

            threeStuffBtn[i].transform.GetChild(0).gameObject.SetActive(true);
            threeStuffBtn[i].transform.GetChild(1).gameObject.SetActive(false);
            lastChooseStuffBtn = threeStuffBtn[i];

            SoundMgr.Instance.PlaySound("UI_tap");
        }
    }
    //刷新金币
public void ReshfreshUI()
    {
		// Refreshes only the first two tabs. Items in the friend-point tab are not refreshed here.
		for(int i=0;i<threeStuffPanel[0].transform.childCount;i++){
			threeStuffPanel[0].transform.GetChild(i).GetComponent<BuyBtn>().RefreshUI();
		}
		for(int i=0;i<threeStuffPanel[1].transform.childCount;i++){
			threeStuffPanel[1].transform.GetChild(i).GetComponent<BuyBtn>().RefreshUI();
		}
    }
}
