/*
 * Pooled name label for a house, with an optional "+" value badge, that closes itself when event 5
 * arrives with no grid or another grid. Awake finds the background, name text, badge and badge
 * text by child name. OnUse shows the label and subscribes to event 5, and OnDes clears the grid
 * and unsubscribes, so the two stay paired. InitData sizes the background from the name length and
 * system language and, for a nonzero type, narrows it for short values and moves the badge.
 * Closing only sets the "DesGo" animator trigger; BackPool returns the object.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class HouseTip : MonoBehaviour,IPool,IEventListener {

    List<string> findName = new List<string>() { "backGround", "NameText","Pro","proText"};
    RectTransform backImage;
    Text nameText;

    RectTransform pro;
    Text proText;

    Animator animator;
    GameObject cacheGameObject;
    SimplePool mSimplePool;
    int grid;
    string add = "+";

    public int EventProority
    {
        get
        {
            return 0;
        }
    }

    public bool HandleEvent(int id, object param1 = null, object param2 = null)
    {
        switch (id)
        {
            case 5:
                {
                    // A null param closes the tip and reports the event as handled by returning
                    // true.
                    if (param1 == null)
                    {
                        animator.SetTrigger("DesGo");
                        // Each closing branch also removes the house tip from FarmingBuildingMode;
                        // the tip itself leaves through the animator trigger.
                        PlayerDate.Instance.FarmingBuildingMode.RemoveHouseTip();
                        return true;
                    }
                    else if ((int)param1 != grid)
                    {
                        // Another grid closes the tip but still returns false, so the event is not
                        // marked handled; the same grid leaves it open.
                        animator.SetTrigger("DesGo");
                        PlayerDate.Instance.FarmingBuildingMode.RemoveHouseTip();
                    }
                }
                break;
        }
        return false;
    }

    void Awake()
    {
        cacheGameObject = gameObject;
        animator = cacheGameObject.GetComponent<Animator>();
        List<Transform> temps = new List<Transform>();
        // Children are matched to fields by name; a name not found leaves that field null.
        ComUtil.GetTransformInChilds(findName, transform, ref temps);

        for (int i = 0; i < temps.Count; i++)
        {
            if (temps[i].name == findName[0])
            {
                backImage = temps[i].GetComponent<RectTransform>();
            }
            else if (temps[i].name == findName[1])
            {
                nameText = temps[i].GetComponent<Text>();
            }
            else if (temps[i].name == findName[2])
            {
                pro = temps[i].GetComponent<RectTransform>();
            }
            else if (temps[i].name == findName[3])
            {
                proText = temps[i].GetComponent<Text>();
            }
        }
    }

    public void OnCreate(SimplePool poolMgr,PrefabPool pool) {
        mSimplePool = poolMgr;
    }

    public void OnUse()
    {
        gameObject.SetActive(true);
        EntranceSceneCtrl.Instance.AttachEventListener(new ushort[] { 5 }, this);
    }

    public void InitData(string _name, int _type, int _grid, string nus = null)
    {
        // HandleEvent compares incoming event params against this grid.
        grid = _grid;
        nameText.text = _name;

        if (_type == 0)
        {
            // Sizing goes through NotIOS, which reads Application.systemLanguage.
            NotIOS(_name);
            pro.gameObject.SetActive(false);
        }
        else
        {
            NotIOS(_name);
            pro.anchoredPosition = new Vector3(-110f, 0f, 0f);
            pro.gameObject.SetActive(true);
            Vector2 temp = backImage.sizeDelta;
            // Narrows 11 units per character short of 4: nus "25" gives (4 - 2) * 11 = 22, so the
            // background shrinks by 22 and the badge moves from -110 to -88. nus must be non-null
            // here, and a string longer than 4 gives a negative shift that widens it.
            int tempInt = (4 - nus.Length) * 11;
            temp.x -= tempInt;
            backImage.sizeDelta = temp;
            pro.anchoredPosition = new Vector3(pro.anchoredPosition.x + tempInt, 0f, 0f);
            proText.text = MathUtilLite.GetStringAdd(add, nus);
        }

    }

    public void NotIOS(string _name)
    {

        // Chinese languages get 20 units per character, others 11.3: a 5-character name gives 250
        // or 206.5 wide, always 54 high.
        if (Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseSimplified || Application.systemLanguage == SystemLanguage.ChineseTraditional)
        {
            backImage.sizeDelta = new Vector2(150 + _name.Length * 20, 54);
            return;
        }

        backImage.sizeDelta = new Vector2(150 + _name.Length * 11.3f, 54);
    }

    //is ios
    public void IsIOS(string _name)
    {
        // Keeps the part of the device language tag before the first '-', e.g. "zh-Hans" gives
        // "zh".
        string temp = SdkToU3d.GetEquipmentLanguage().Split('-')[0];

        if (temp == "zh")
        {
            backImage.sizeDelta = new Vector2(150 + _name.Length * 20, 54);
            return;
        }

        backImage.sizeDelta = new Vector2(150 + _name.Length * 11.3f, 54);
    }

    public void TipDes()
    {
        // Only sets the trigger; returning to the pool goes through BackPool.
        animator.SetTrigger("DesGo");
    }

    public void BackPool()
    {
        mSimplePool.DesGo<HouseTip>(this);
    }

    public void OnDes()
    {
        grid = 0;
        // Undoes the attach made in OnUse, so a pooled tip stops receiving event 5 until it is
        // used again.
        EntranceSceneCtrl.Instance.DetachEventListener(new ushort[] { 5 }, this);
    }
}
