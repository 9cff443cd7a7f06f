using UnityEngine;

/*
 * 创建时间：      2016年5月17日
 * 所属功能：      n/a
 * 备注：n/a
 * 主要功能：
 *      Text文本组件的字之间的距离（percharacter spacing)参数的私有化
 * */
[System.Serializable]
public class PerCharacterKerning
{
    public string First = string.Empty;
    public float Second;

    /*
       * 创建时间：      2016年5月17日
       * 功能：       Pair构造函数
       * 参数：
       *      character:string 字符
       *      kerning:float    percharacter spacing参数
       * 返回值：  n/a
       * 备注：n/a
       * */
    public PerCharacterKerning(string character, float kerning)
    {
        First = character;
        Second = kerning;
    }

    /*
       * 创建时间：      2016年5月17日
       * 功能：       Pair构造函数
       * 参数：
       *      character:string 字符
       *      kerning:float    percharacter spacing参数
       * 返回值：  n/a
       * 备注：n/a
       * */
    public PerCharacterKerning(char character, float kerning)
    {
        // The char overload stores the character as a one-character string, so GetChar returns
        // exactly this character.
        First = string.Empty + character;
        Second = kerning;
    }

    /*
       * 创建时间：      2016年5月17日
       * 功能：      获取具体字符
       * 参数： n/a
       * 返回值：    char     具体字符
       * 备注：n/a
       * */
    public char GetChar()
    {
        // First must hold at least one character; an empty First, which is the default, makes this
        // throw IndexOutOfRangeException. Only the first character of a longer string is returned.
        return First[0];
    }

    /*
       * 创建时间：      2016年5月17日
       * 功能：       获取值
       * 参数： n/a
       * 返回值：      float       值
       * 备注：n/a
       * */
    public float GetKerningValue()
    {
        return Second;
    }
}
