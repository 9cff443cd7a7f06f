/// <summary>
/// Int postion.
/// </summary>
public class IntPostion {
    /// <summary>
    /// The x.
    /// </summary>
    public int x;

    /// <summary>
    /// The y.
    /// </summary>
    public int y;

    /// <summary>
    /// The object key.
    /// </summary>
    public int ObjectKey;

    /// <summary>
    /// Initializes a new instance of the <see cref="IntPostion"/> class.
    /// </summary>
    /// <param name="_X">_X.</param>
    /// <param name="_Y">_Y.</param>
    public IntPostion(int _X, int _Y)
    {
        x = _X;
        y = _Y;
        // -1 marks a position not yet tied to any object.
        ObjectKey = -1;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="IntPostion"/> class.
    /// 初始化 为未空值
    /// </summary>
    public IntPostion()
    {
        x = -1;
        y = -1;
        ObjectKey = -1;
    }

    /// <summary>
    /// Determines whether this instance is in this the specified value.
    /// </summary>
    /// <returns><c>true</c> if this instance is in this the specified value; otherwise, <c>false</c>.</returns>
    /// <param name="value">Value.</param>
    public bool IsInThis(int value)
    {
        // Used as a closed range with x as minimum and y as maximum, e.g. (10,20) holds 10 and 20.
        if(x <= value && value <= y)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 是否是有效的值
    /// </summary>
    /// <returns><c>true</c>, if effective point was ised, <c>false</c> otherwise.</returns>
    public bool IsEffectivePoint()
    {
        // The default constructor gives (-1,-1), which this treats as not set.
        if(x >= 0 && y >= 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Tos the string.
    /// </summary>
    /// <returns>To the string.</returns>
    public string ToString()
    {
        
        return x.ToString() +"," + y.ToString();
    }
}
