/*
 * Carries one buff record as a plain value: its kind code, two timing values, an icon sprite and a
 * source transform, all set together by the five-argument constructor.
 */
using UnityEngine;
using UnityEngine.UI;
public struct OperahouseSystemStruct
{
    /// <summary>
    /// 增益为1
    /// 减益为2
    /// 增加次数为3
    /// 减少次数为4
    /// </summary>
    public int BuffType;
    public float OverTime;
    public float Continuous;

    public Sprite SpriteString;
    public Transform SendTranfrom;

    public OperahouseSystemStruct(int _BuffType, float _OverTime, Sprite _SpriteString, float _Continuous, Transform _SendTranfrom)
    {
        BuffType = _BuffType;
        OverTime = _OverTime;
        SpriteString = _SpriteString;
        SendTranfrom = _SendTranfrom;
        Continuous = _Continuous;
    }
  
}
