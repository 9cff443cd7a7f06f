/*
 * Plain value types that carry shelf requests: one key pair with an item ID, a listener Transform
 * and two counts, and a variant that holds a list of key pairs for the same ID and listener.
 */
using System.Collections.Generic;
using UnityEngine;
//在自己上架货物的单独数据
public struct APItemModelStruct
{
    public KeyValuePair<int, int> KeyValue;
    public int Id;//物品ID号码
    public int Mount;//当前种子列表里面包含的数量
    public int MaxMount;//最大允许
    public Transform CurrentListener;
    //货架——贩卖/捐赠协议——请求构造接口
    public APItemModelStruct(KeyValuePair<int, int> _keyValue, int _id,  Transform _CurrentListener)
    {
        KeyValue = _keyValue;
        Id = _id;
        CurrentListener = _CurrentListener;
        // This constructor leaves both counts at zero; only the five-argument one sets them.
        Mount = 0;
        MaxMount = 0;
    }
    //货架——贸易/采购协议——请求构造接口
    public APItemModelStruct(KeyValuePair<int, int> _keyValue, int _id, Transform _CurrentListener,int _Mount,int _MaxMount)
    {
        KeyValue = _keyValue;
        Id = _id;
        CurrentListener = _CurrentListener;
        Mount = _Mount;
        MaxMount = _MaxMount;
    }
}
//取消全部上货架选中的物品——也包括了管理货架仓库界面的上货架数据一起清空
public struct APItemModelStructMany
{
    public List<KeyValuePair<int, int>> KeyValue;
    public int Id;//物品ID号码
    public Transform CurrentListener;
    public APItemModelStructMany(List< KeyValuePair<int, int>> _keyValue, int _id, Transform _CurrentListener)
    {
        // The list is stored by reference, not copied.
        KeyValue = _keyValue;
        Id = _id;
        CurrentListener = _CurrentListener;
    }
}
