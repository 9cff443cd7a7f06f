/*
 * Fills three labels for a product key: the localized product name, its unlock level as text, and
 * the fixed language entry 345.
 */
using UnityEngine;
using UnityEngine.UI;

public class LockTitle : MonoBehaviour
{
    public Text KeName;
    public Text NoLevel;
    public Text LevelMount;
    public RectTransform rectTransform;
    public void InitDater(int Key)
    {
        // Looks up the product info by key separately for each label.
        KeName.text = TableMgr.GetLanguageValue(TableMgr.Instance.GetProductinInfoById(Key).productName);
        LevelMount.text = TableMgr.Instance.GetProductinInfoById(Key).UnLevel.ToString();
       NoLevel.text = TableMgr.GetLanguageValue(345);
    }
}
