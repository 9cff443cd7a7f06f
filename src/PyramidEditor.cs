/*
 * Drives a grid placement editor for pyramid objects. Start wires the button and loads the tables,
 * and Built fills the object and level dropdowns from the TableMgr lists a second later. Picking
 * an object sets the static CurrentChiceTagert. changeTerrainBlocks then checks that object's
 * shape against the grid under a hovered block and shows a preview, and PlaceObjects writes the
 * checked cells into the block map and records the anchor cell in fixedData. Save serialises
 * fixedData and the random ranges in randData, appends them to a text file and reloads them
 * through PyramidDefinitionModel.EditorLoadData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class PyramidEditor : MonoBehaviour
{
    /// <summary>
    /// Holds one sprite per object iD, filled in Built; DropdownButtonOnClick looks entries up
    /// here, so every randData key needs an iD that came from the table.
    /// </summary>
    public Dictionary<int, Sprite> randSprite = new Dictionary<int, Sprite>();
    /// <summary>
    /// 当前选择。
    /// </summary>
    public static PyramidObject CurrentChiceTagert;
    /// <summary>
    /// 选中的填充格子
    /// </summary>
    public static List<IntPostion> ChoiceBlock = new List<IntPostion>();

    /// <summary>
    /// Holds the anchor cells of placed objects, keyed by GameTerrain grid key; being static it is
    /// shared by all editor instances until clearEditorData empties it.
    /// </summary>
    public static Dictionary<int, BasicBlock> fixedData = new Dictionary<int, BasicBlock>();
    /// <summary>
    /// Holds the min and max random amount per object at index 0 and 1; a pair of zeros marks the
    /// object as having no random amount.
    /// </summary>
    public Dictionary<PyramidObject, int[]> randData = new Dictionary<PyramidObject, int[]>();
    /// <summary>
    /// Preview instance of the selected object; changeTerrainBlocks, ExitTerrainBlocks, both clear
    /// methods and Save destroy it first.
    /// </summary>
    public static GameObject moveGameObject = null;
    public Dropdown choiceDropDown;
    public Dropdown randDropDown;
    public Dropdown levelDropDown;
    public Button dropdownButton;
    public Sprite[] bothSprite;
    List<PyramidObject> bothObject;
    List<PyramidLevel> bothLevelData;
    public GameObject randomGameObject;
    public InputField minMount;
    public InputField maxMount;
    public InputField markInformation;
    void Start()
    {
        randomGameObject.gameObject.SetActive(false);
        Log.Debug("sa ");
        dropdownButton.onClick.AddListener(DropdownButtonOnClick);
        TableMgr.Instance.LoadPyData();
        // Built reads TableMgr's object and level lists, and it is scheduled one second after
        // LoadPyData rather than called directly.
        Invoke("Built", 1.0f);
    }
    void Built()
    {
        bothObject = TableMgr.Instance.mPyramidObjectSerialize.mPyramidObjects;
        bothLevelData = TableMgr.Instance.mPyramidLevelSerialize.mPyramidLevels;
        Log.Debug(bothObject.Count);
        for (int i = 0; i < bothObject.Count; i++)
        {
            // bothSprite is indexed in step with bothObject, so it needs at least as many sprites
            // as there are objects; option i here matches bothObject[i], which both click handlers
            // rely on.
            choiceDropDown.options.Add(new Dropdown.OptionData(bothObject[i].description + ":" + bothObject[i].iD.ToString(), bothSprite[i]));
            if (!randSprite.ContainsKey(bothObject[i].iD))
            {
                randSprite.Add(bothObject[i].iD, bothSprite[i]);
            }
        }

        for (int i = 0; i < bothLevelData.Count; i++)
        {
            levelDropDown.options.Add(new Dropdown.OptionData("阶段等级：" + bothLevelData[i].level, null));
        }
        choiceDropDown.RefreshShownValue();
        levelDropDown.RefreshShownValue();
        PyramidDefinitionModel.LoadData();
    }
    void Update()
    {

    }

    /// <summary>
    /// 随机获取
    /// </summary>
    public void DropdownButtonOnClick()
    {
        string choiceName = choiceDropDown.options[choiceDropDown.value].text;
        // The thousands digit of the iD picks the category; for example, iD 2005 gives 2.
        PyramidTypeEnum type = (PyramidTypeEnum)(bothObject[choiceDropDown.value].iD / 1000);
        if (type == PyramidTypeEnum.fixedPyramid || type == PyramidTypeEnum.TreasureChest || type == PyramidTypeEnum.Knife)
        {
            randomGameObject.gameObject.SetActive(true);
            if (randData.ContainsKey(bothObject[choiceDropDown.value]))
            {
                // int.Parse throws on empty or non-numeric text, so both range fields must hold
                // integers before the button is pressed.
                randData[bothObject[choiceDropDown.value]][0] = int.Parse(minMount.text);
                randData[bothObject[choiceDropDown.value]][1] = int.Parse(maxMount.text);
            }
            else
            {
                int[] data = new int[2];
                data[0] = int.Parse(minMount.text);
                data[1] = int.Parse(maxMount.text);
                randData.Add(bothObject[choiceDropDown.value], data);
            }
            // The dictionary is rebuilt sorted by iD, so the random dropdown lists objects in
            // ascending iD.
            randData = randData.OrderBy(o=>o.Key.iD).ToDictionary(o=>o.Key,p=>p.Value); //排序
            randDropDown.options.Clear();
            foreach (var data in randData)
            {
                // A 0/0 range stays in randData but is not listed; Save drops such entries.
                if(data.Value[0]==0&&data.Value[1]==0)
                {
                    continue;
                }
                randDropDown.options.Add(new Dropdown.OptionData(data.Key.description + "RandValue: min:" + data.Value[0] + " max:" + data.Value[1], randSprite[data.Key.iD]));
            }
            randomGameObject.gameObject.SetActive(true);

        }
        else
        {
            randomGameObject.gameObject.SetActive(false);
        }
        // This is set for every category, so objects without a random range can still be placed.
        CurrentChiceTagert = bothObject[choiceDropDown.value];
    }
    public void DropLeveldownButtonOnClick()
    {
        string levelName = levelDropDown.options[levelDropDown.value].text;
        // The level's fixed and random strings go straight to EditorLoadData; Save passes its own
        // two sections in the same two slots.
        string data = bothLevelData[levelDropDown.value].fixedDebris;
        string rand = bothLevelData[levelDropDown.value].randDebris;
        PyramidDefinitionModel.EditorLoadData(data, rand);
    }

    public static void changeTerrainBlocks(BasicBlock Tip, Dictionary<int, BasicBlock> bothBlock)
    {
        if (moveGameObject != null)
        {
            GameObject.Destroy(moveGameObject);
        }
        ChoiceBlock = new List<IntPostion>();
        if (CurrentChiceTagert == null)
        {
            return;
        }
        // shape lists cell offsets from the hovered block as "x,y" pairs joined by ';'. For
        // example, "0,0;1,0" with Tip at (3,4) yields the cells (3,4) and (4,4).
        string shape = CurrentChiceTagert.shape;
        string[] block = shape.Split(';');
        for (int i = 0; i < block.Length; i++)
        {
            string[] main = block[i].Split(',');
            // Entries that do not split into exactly two parts, such as the empty one after a
            // trailing ';', are logged and skipped without rejecting the shape.
            if (main.Length == 2)
            {
                int x = int.Parse(main[0]);
                int y = int.Parse(main[1]);
                // Off-grid cells clear ChoiceBlock and return early, so no partial shape remains.
                if (Tip.Postion_X + x < 0 || Tip.Postion_Y + y < 0 || Tip.Postion_X + x >= (int)GameTerrain.instance.hAndW.x || Tip.Postion_Y + y >= (int)GameTerrain.instance.hAndW.y)
                {
                    ChoiceBlock.Clear();
                    return;
                }
                int key = GameTerrain.GetKeyValue(Tip.Postion_X + x, Tip.Postion_Y + y);
                // Only Normol cells may be covered; a single occupied cell rejects the whole
                // shape, the same as an off-grid one.
                if (bothBlock[key].Type != BlockType.Normol)
                {
                    ChoiceBlock.Clear();
                    return;
                }
                ChoiceBlock.Add(new IntPostion(Tip.Postion_X + x, Tip.Postion_Y + y));
            }
            else
            {
                Log.Debug("物体路径填写错误" + shape);
            }
        }
        // A shape with no valid entries leaves ChoiceBlock empty, so no preview appears and
        // PlaceObjects does nothing.
        if (ChoiceBlock.Count != 0)
        {
            // The preview prefab is loaded by the object's iD, draws above the grid through its
            // own Canvas sorting, and sits at the hovered block's position.
            moveGameObject = GameObject.Instantiate(Resources.Load("UI/MiningGameUI/PyramidEditor/Pyr_" + CurrentChiceTagert.iD.ToString())) as GameObject;
            moveGameObject.transform.SetParent(Tip.transform.parent, false);
            moveGameObject.transform.GetComponent<Canvas>().overrideSorting = true;
            moveGameObject.transform.position = Tip.transform.position;
        }

    }
    public static void ExitTerrainBlocks()
    {
        if (moveGameObject != null)
        {
            GameObject.Destroy(moveGameObject);
        }
        CurrentChiceTagert = null;
    }
    /// <summary>
    /// Commits the cells computed by the last changeTerrainBlocks call, so it must follow one for
    /// the same Tip. The category from iD/1000 sets the cell type: 2 becomes an obstacle, 3 stays
    /// Normol, and any other value becomes filling.
    /// </summary>
    public static void PlaceObjects(BasicBlock Tip, Dictionary<int, BasicBlock> bothBlock)
    {
        if (ChoiceBlock.Count == 0)
        {
            return;
        }
        for (int i = 0; i < ChoiceBlock.Count; i++)
        {

            int key = GameTerrain.GetKeyValue(Tip.Postion_X, Tip.Postion_Y);
            int value = GameTerrain.GetKeyValue(ChoiceBlock[i].x, ChoiceBlock[i].y);
            if (bothBlock.ContainsKey(value))
            {
                bothBlock[value].PyramidObjectID = CurrentChiceTagert.iD;
                if (CurrentChiceTagert.iD / 1000 == 2)
                {
                    bothBlock[value].Type = BlockType.BalckObstacle;
                }
                else
                         if (CurrentChiceTagert.iD / 1000 == 3)
                {
                    bothBlock[value].Type = BlockType.Normol;
                }
                else
                {
                    bothBlock[value].Type = BlockType.Filling;
                }
                // Only the cell under Tip is flagged central and stored in fixedData, so Save
                // writes one entry per anchor cell; an anchor key that is already present is not
                // replaced.
                if (value == key)
                {
                    bothBlock[value].IsPyramidObjectCentral = true;
                    if (bothBlock[value].PyramidObjectID == 0)
                    {
                        Log.Error("sasasasa");
                    }
                    if (!fixedData.ContainsKey(value))
                    {
                        fixedData.Add(value, bothBlock[value]);
                    }
                }
                else
                {
                    bothBlock[value].IsPyramidObjectCentral = false;
                }
            }
        }

    }
    /// <summary>
    /// Forgets placed anchors and the preview; randData and the block states in the grid are left
    /// as they are.
    /// </summary>
    public void clearEditorData()
    {
        fixedData.Clear();
        if (moveGameObject != null)
        {
            GameObject.Destroy(moveGameObject);
        }
    }

    public void ClearPyramid()
    {
        if (moveGameObject != null)
        {
            GameObject.Destroy(moveGameObject);
        }
    }

    public void Save()
    {
        if (moveGameObject != null)
        {
            GameObject.Destroy(moveGameObject);
        }
        string data = string.Empty;
        // The output line is the mark text, "********", the fixed entries "id,x:y" joined by ';',
        // "******************", and then the random entries "id,min:max". data1 and data2 hold the
        // two sections without the mark.
        data += markInformation.text + "********";
        string data1 = string.Empty;
        int Count = 0;
        foreach (var item in fixedData)
        {
            data1 += item.Value.PyramidObjectID.ToString() + "," + item.Value.Postion_X.ToString() + ":" + item.Value.Postion_Y.ToString();
            data += item.Value.PyramidObjectID.ToString() + "," + item.Value.Postion_X.ToString() + ":" + item.Value.Postion_Y.ToString();
            // The separator is left out after the last entry, so anchors 1003 at (2,5) and 2001 at
            // (7,1) give "1003,2:5;2001,7:1".
            if (Count != fixedData.Count - 1)
            {
                data += ";";
                data1 += ";";
            }
            Count++;
        }
        string data2 = string.Empty;
        data += "******************";
        int count = 0;
        List<PyramidObject> NoCounerPyramidObject = new List<PyramidObject>();
        // Zero ranges are collected first and removed after the loop, because a dictionary cannot
        // be changed while it is being enumerated.
        foreach (var item in randData)
        {
            if (item.Value[0] == 0 && item.Value[1] == 0)
            {
                NoCounerPyramidObject.Add(item.Key);
            }
        }
        for (int i = 0; i < NoCounerPyramidObject.Count; i++)
        {
            randData.Remove(NoCounerPyramidObject[i]);
        }
        foreach (var item in randData)
        {
            data2 += item.Key.iD.ToString() + "," + item.Value[0].ToString() + ":" + item.Value[1].ToString();
            data += item.Key.iD.ToString() + "," + item.Value[0].ToString() + ":" + item.Value[1].ToString();
            count++;
            if (count != randData.Count)
            {
                data += ";";
                data2 += ";";
            }
          
        }

        Log.Debug(Application.dataPath);
        System.IO.StreamWriter sw1;
        System.IO.FileInfo t1 = new System.IO.FileInfo(Application.dataPath+"//pyramidCounter.txt");
        // Each save appends one line to pyramidCounter.txt under the data path, creating the file
        // on first use.
        if (!t1.Exists)
        {
            sw1 = t1.CreateText();
        }
        else
        {
            sw1 = t1.AppendText();
        }
        sw1.WriteLine(data);
        sw1.Close();
        PyramidDefinitionModel.EditorLoadData(data1, data2);
    }
}
