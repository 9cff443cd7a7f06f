/// <summary>
/// Keeps a double in memory only in encoded form. TssSdtDoubleSlot holds an array of encoded values
/// whose size comes from TssSdtDataTypeFactory, and it starts at a random index. Each SetValue
/// draws a fresh byte key, moves the index on (wrapping to 0 at the end) and stores the value
/// passed through GetDoubleXORValue with that key. GetValue decodes the current entry with the same
/// key. TssSdtDouble wraps one slot, created on first use, and converts implicitly to and from
/// double; a null TssSdtDouble reads as 0. The double conversion and the ++ and -- operators each
/// build a new TssSdtDouble and leave the operand unchanged; ++ or -- on null yields 0.
/// </summary>
public class TssSdtDoubleSlot
{
  private double[] m_value;
  private byte m_xor_key;
  private int m_index;

  public TssSdtDoubleSlot()
  {
    m_value = new double[TssSdtDataTypeFactory.GetValueArraySize()];
    m_index = TssSdtDataTypeFactory.GetRandomValueIndex() % m_value.Length;
  }

  public static TssSdtDoubleSlot NewSlot(TssSdtDoubleSlot slot)
  {
    CollectSlot(slot);
    return new TssSdtDoubleSlot();
  }
  
  private static void CollectSlot(TssSdtDoubleSlot slot)
  {
  }

  public void SetValue(double v)
  {
    m_xor_key = TssSdtDataTypeFactory.GetByteXORKey();

    m_index++;
    if (m_index == m_value.Length)
    {
      m_index = 0;
    }

    m_value[m_index] = TssSdtDataTypeFactory.GetDoubleXORValue(v, m_xor_key);
  }

  public double GetValue()
  {
    double v = m_value[m_index];
    v = TssSdtDataTypeFactory.GetDoubleXORValue(v, m_xor_key);

    return v;
  }
}

public class TssSdtDouble
{
  private TssSdtDoubleSlot m_slot;

  public static TssSdtDouble NewTssSdtDouble()
  {
    return new TssSdtDouble()
    {
      m_slot = TssSdtDoubleSlot.NewSlot(null)
    };
  }

  private double GetValue()
  {
    if (m_slot == null)
    {
      m_slot=TssSdtDoubleSlot.NewSlot(null);
    }

    return m_slot.GetValue();
  }

  private void SetValue(double v)
  {
    if (m_slot == null)
    {
      m_slot = TssSdtDoubleSlot.NewSlot(null);
    }

    m_slot.SetValue(v);
  }

  public static implicit operator double(TssSdtDouble v)
  {
    if (v == null)
    { 
      return 0;
    }

    return v.GetValue();
  }

  public static implicit operator TssSdtDouble(double v)
  {
    TssSdtDouble tssSdtDouble = new TssSdtDouble();
    tssSdtDouble.SetValue(v);

    return tssSdtDouble;
  }

  public static TssSdtDouble operator ++(TssSdtDouble v)
  {
    TssSdtDouble ret = new TssSdtDouble();
    if (v == null)
    {
      ret.SetValue(0f);
    }
    else
    {
      double val = v.GetValue();
      val++;
      ret.SetValue(val);
    }

    return ret;
  }

  public static TssSdtDouble operator --(TssSdtDouble v)
  {
    TssSdtDouble ret = new TssSdtDouble();
    if (v == null)
    {
      ret.SetValue(0f);
    }
    else
    {
      double val = v.GetValue();
      val--;
      ret.SetValue(val);
    }

    return ret;
  }

  public override string ToString()
  {
    return string.Format("{0}", this.GetValue());
  }
}
