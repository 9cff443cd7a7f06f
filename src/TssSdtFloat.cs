/// <summary>
/// Holds a float XOR-scrambled in a ring of slots. Each write picks a new key and moves to the
/// next slot, so the stored bits and their position change on every set.
/// </summary>
public class TssSdtFloatSlot
{
  /// <summary>
  /// Ring of scrambled copies of the float; only the entry at m_index is current.
  /// </summary>
  private float[] m_value;
  private byte m_xor_key;
  private int m_index;

  public TssSdtFloatSlot()
  {
    m_value = new float[TssSdtDataTypeFactory.GetValueArraySize()];
    m_index = TssSdtDataTypeFactory.GetRandomValueIndex() % m_value.Length;
  }

  public static TssSdtFloatSlot NewSlot(TssSdtFloatSlot slot)
  {
    CollectSlot(slot);
    return new TssSdtFloatSlot();
  }
  
  private static void CollectSlot(TssSdtFloatSlot slot)
  {
  }

  public void SetValue(float v)
  {
    // A fresh key from 1 to 255 on every write, so the same value is stored as different bits each
    // time.
    m_xor_key = TssSdtDataTypeFactory.GetByteXORKey();

    // Moves to the next slot and wraps around. With 3 slots, index 2 moves to 0.
    m_index++;
    if (m_index == m_value.Length)
    {
      m_index = 0;
    }

    m_value[m_index] = TssSdtDataTypeFactory.GetFloatXORValue(v, m_xor_key);
  }

  public float GetValue()
  {
    // Decodes with the key of the latest write. Before any write, the key and slot are both 0,
    // which gives 0.
    float v = m_value[m_index];
    v = TssSdtDataTypeFactory.GetFloatXORValue(v, m_xor_key);

    return v;
  }
}

public class TssSdtFloat
{
  private TssSdtFloatSlot m_slot;

  public static TssSdtFloat NewTssSdtFloat()
  {
    return new TssSdtFloat()
    {
      m_slot = TssSdtFloatSlot.NewSlot(null)
    };
  }

  /// <summary>
  /// A TssSdtFloat made with new has no slot until first use, and reading it then gives 0.
  /// </summary>
  private float GetValue()
  {
    if (m_slot == null)
    {
      m_slot=TssSdtFloatSlot.NewSlot(null);
    }

    return m_slot.GetValue();
  }

  private void SetValue(float v)
  {
    if (m_slot == null)
    {
      m_slot = TssSdtFloatSlot.NewSlot(null);
    }

    m_slot.SetValue(v);
  }

  public static implicit operator float(TssSdtFloat v)
  {
    if (v == null)
    { 
      return 0;
    }

    return v.GetValue();
  }

  public static implicit operator TssSdtFloat(float v)
  {
    TssSdtFloat tssSdtDouble = new TssSdtFloat();
    tssSdtDouble.SetValue(v);

    return tssSdtDouble;
  }

  /// <summary>
  /// Returns a new instance holding the value plus 1, leaving the operand unchanged. For example,
  /// 2.5 gives 3.5, and a null operand gives 0.
  /// </summary>
  public static TssSdtFloat operator ++(TssSdtFloat v)
  {
    TssSdtFloat ret = new TssSdtFloat();
    if (v == null)
    {
      ret.SetValue(0f);
    }
    else
    {
      float val = v.GetValue();
      val++;
      ret.SetValue(val);
    }

    return ret;
  }

  public static TssSdtFloat operator --(TssSdtFloat v)
  {
    TssSdtFloat ret = new TssSdtFloat();
    if (v == null)
    {
      ret.SetValue(0f);
    }
    else
    {
      float val = v.GetValue();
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
