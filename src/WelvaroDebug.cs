/*
 * Formats debug messages and sends them to the Unity console through Debug.Log. Three Log
 * overloads build the lines: a module-tagged message, a flat list of name/value pairs, and a
 * module-tagged message followed by parallel name and value arrays. The last two overloads
 * assemble their text in one shared static StringBuilder, and GetSymbol and GetSpliter turn enum
 * choices into the decoration and separator strings they insert. When the input is mismatched, the
 * call logs an error and nothing else.
 */
using System.Text;
using UnityEngine;

public static class WelvaroDebug
{
    /// <summary>
    /// Shared by the two list-style Log overloads, and each of them clears it first, so a line
    /// never carries text from an earlier call.
    /// </summary>
    private static StringBuilder sb = new StringBuilder(100);

    /// <summary>
    /// 打印类型
    /// </summary>
    public enum SpliterType
    {
        None,               //无
        HorizontalDash,     //横向-
        VerticalDash,       //竖向|
        Underline,          //下划线_
        Comma,              //逗号,
        Semicolon,          //分号;
        NewLine             //新行

    }

    /// <summary>
    /// 符号类型
    /// </summary>
    public enum SymbolType
    {
        None,               //无
        Dash,               //横杆———
        Send,               //发送▶▶
        Receive,            //接收◀◀
        Push,               //入栈▼▼
        Pop,                //出栈▲▲
        Tag_LY,             //标记   ████
        Tilde,              //长波浪 ～～～
        Tag_Zzz,            //标记   【    】
        Tag_Lfl,            //标记   「    」
    }

    /// <summary>
    /// Output is module, symbol, colon, then message: with the default Dash, Log("Net", "hello")
    /// prints "Net ——— : hello". A call with exactly two strings binds here rather than to the
    /// params overload, because string parameters match better than object.
    /// </summary>
    public static void Log(string moduleName, string message, SymbolType symbolType = SymbolType.Dash)
    {
        Debug.Log(string.Format("{0}{1}: {2}", moduleName, GetSymbol(symbolType), message));
    }
    /// <summary>
    /// Log(name1, item1, name2, item2, name3, item3, name4, item4, name5, item5, ..., name10, item10)
    /// 一次输出数个变量, 名字和变量对成组放在参数列表中
    /// </summary>
    /// <param name="nameAndItems">名字和变量对成组放在这个参数列表中, 必须是偶数个</param>
    public static void Log(params object[] nameAndItems)
    {
        // An odd count would leave a name without a value, so the call is rejected; zero arguments
        // pass and log an empty line.
        if (nameAndItems.Length % 2 != 0)
        {
            Debug.LogError("请输入偶数个参数");
            return;
        }

        sb.Remove(0, sb.Length);
        for (int i = 0; i < nameAndItems.Length; i += 2)
        {
            // Only pairs before the last get the " | " separator: Log("hp", 10, "mp", 5) gives "hp
            // : 10 | mp : 5".
            if (i < nameAndItems.Length - 2)
            {
                sb.AppendFormat("{0} : {1} | ", nameAndItems[i], nameAndItems[i + 1]);
            }
            else
            {
                sb.AppendFormat("{0} : {1}", nameAndItems[i], nameAndItems[i + 1]);
            }

        }

        Debug.Log(sb);
    }
    /// <summary>
    /// Log(module, names have different names, objs...)
    /// </summary>
    public static void Log(string moduleName, string message, string[] names, object[] items, SpliterType spliterType = SpliterType.VerticalDash, SymbolType symbolType = SymbolType.Dash)
    {
        // Names and items are paired by index, so the lengths must agree; empty arrays pass and
        // print only the header.
        if (names.Length != items.Length)
        {
            Debug.LogError("请输入长度相同的names和items");
            return;
        }

        sb.Remove(0, sb.Length);
        // With defaults, Log("Net", "recv", {"id", "len"}, {3, 8}) yields "Net recv ——— id : 3 |
        // len : 8".
        sb.AppendFormat("{0} {1}{2}", moduleName, message, GetSymbol(symbolType));
        // With NewLine the header sits on its own line, and GetSpliter also returns "\n", which
        // puts each pair on a line of its own.
        if (spliterType == SpliterType.NewLine)
        {
            sb.AppendLine();
        }
        for (int i = 0; i < names.Length; i++)
        {
            if (i < names.Length - 1)
            {
                sb.AppendFormat("{0} : {1}{2}", names[i], items[i], GetSpliter(spliterType));
            }
            else
            {
                sb.AppendFormat("{0} : {1}", names[i], items[i]);
            }
        }
        Debug.Log(sb.ToString());
    }

    //符号类型转换
    private static string GetSymbol(SymbolType symbolType)
    {
        switch (symbolType)
        {
            case SymbolType.None:
                return "";
            case SymbolType.Dash:
                return " ——— ";
            case SymbolType.Send:
                return "    ▶▶";
            case SymbolType.Receive:
                return " ◀◀    ";
            case SymbolType.Push:
                return " ▼▼    ";
            case SymbolType.Pop:
                return "    ▲▲";
            case SymbolType.Tag_LY:
                return "████";
            case SymbolType.Tilde:
                return "～～～";
            case SymbolType.Tag_Zzz:
                return "【    】";
            case SymbolType.Tag_Lfl:
                return "「    」";
            // Values outside the enum, such as integers cast to SymbolType, add nothing.
            default:
                return "";
        } 
    }
        

    //分隔符类型转换
    private static string GetSpliter(SpliterType spliterType)
    {
        switch (spliterType)
        {
            case SpliterType.None:
                return "";
            case SpliterType.HorizontalDash:
                return " - ";
            case SpliterType.VerticalDash:
                return " | ";
            case SpliterType.Underline:
                return " _ ";
            case SpliterType.Comma:
                return " , ";
            case SpliterType.Semicolon:
                return " ; ";
            case SpliterType.NewLine:
                return "\n";
            default:
                return "";
        }
    }
}
