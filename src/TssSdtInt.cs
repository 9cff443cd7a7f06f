/// <summary>
/// Holds an int XOR-scrambled in a ring of slots. Each write picks a new key and moves to the
/// next slot, so the stored bits and their position change on every set.
/// </summary>
public class TssSdtIntSlot
{
  /// <summary>
  /// Ring of scrambled copies of the number; only the entry at m_index is current, and the others
  /// keep earlier writes.
  /// </summary>
  private int[] m_value;
  private byte m_xor_key;
  private int m_index;

  public TssSdtIntSlot()
  {
    m_value = new int[TssSdtDataTypeFactory.GetValueArraySize()];
    // Starts at a random slot. Before the first SetValue, both the key and the slot are 0, so
    // GetValue returns 0.
    m_index = TssSdtDataTypeFactory.GetRandomValueIndex() % m_value.Length;
  }

  public static TssSdtIntSlot NewSlot(TssSdtIntSlot slot)
  {
    CollectSlot(slot);
    return new TssSdtIntSlot();
  }
  
  private static void CollectSlot(TssSdtIntSlot slot)
  {
  }

  public void SetValue(int v)
  {
    // Keys run from 1 to 255, so after any write the stored bits differ from the plain value.
    m_xor_key = TssSdtDataTypeFactory.GetByteXORKey();

    // Moves to the next slot and wraps around. With 3 slots, index 2 moves to 0.
    m_index++;
    if (m_index == m_value.Length)
    {
      m_index = 0;
    }

    m_value[m_index] = TssSdtDataTypeFactory.GetIntXORValue(v, m_xor_key);
  }

  public int GetValue()
  {
    // Needs the key from the same write, which is why SetValue changes the key and the index
    // together.
    int v = m_value[m_index];
    v = TssSdtDataTypeFactory.GetIntXORValue(v, m_xor_key);

    return v;
  }
}

public class TssSdtInt
{
  private TssSdtIntSlot m_slot;

  public static TssSdtInt NewTssSdtInt()
  {
    return new TssSdtInt()
    {
      m_slot = TssSdtIntSlot.NewSlot(null)
    };
  }

  /// <summary>
  /// A TssSdtInt made with new has no slot until it is first used, so reading it first creates a
  /// slot and gives 0.
  /// </summary>
  private int GetValue()
  {
    if (m_slot == null)
    {
      m_slot=TssSdtIntSlot.NewSlot(null);
    }

    return m_slot.GetValue();
  }

  private void SetValue(int v)
  {
    if (m_slot == null)
    {
      m_slot = TssSdtIntSlot.NewSlot(null);
    }

    m_slot.SetValue(v);
  }

  public static implicit operator int(TssSdtInt v)
  {
    // ReferenceEquals is used because the overloaded == converts both operands through this
    // operator, so testing v == null here would call back into it without end.
    if (ReferenceEquals(v, null))
    { 
      return 0;
    }

    return v.GetValue();
  }

  public static implicit operator TssSdtInt(int v)
  {
    TssSdtInt tssSdtDouble = new TssSdtInt();
    tssSdtDouble.SetValue(v);

    return tssSdtDouble;
  }

  /// <summary>
  /// Builds a new instance holding the value plus 1 and leaves the operand unchanged. For example,
  /// 7 gives 8, and a null operand gives 0.
  /// </summary>
  public static TssSdtInt operator ++(TssSdtInt v)
  {
    TssSdtInt ret = new TssSdtInt();
    if (ReferenceEquals(v, null))
    {
      ret.SetValue(0);
    }
    else
    {
      int val = v.GetValue();
      val++;
      ret.SetValue(val);
    }

    return ret;
  }

  public static TssSdtInt operator --(TssSdtInt v)
  {
    TssSdtInt ret = new TssSdtInt();
    if (ReferenceEquals(v, null))
    {
      ret.SetValue(0);
    }
    else
    {
      int val = v.GetValue();
      val--;
      ret.SetValue(val);
    }

    return ret;
  }

  /// <summary>
  /// Compares the values; a null instance counts as 0.
  /// </summary>
  public static bool operator ==(TssSdtInt a, TssSdtInt b)
  {
    return (int)a == (int)b;
  }

  public static bool operator !=(TssSdtInt a, TssSdtInt b)
  {
    return (int)a != (int)b;
  }

  public override bool Equals(object obj)
  {
    // Returns false for null or for any other type, even though == counts null as 0. So an
    // instance holding 0 == null is true, but Equals(null) is false.
    TssSdtInt other = obj as TssSdtInt;
    return !ReferenceEquals(other, null) && (int)this == (int)other;
  }

  public override int GetHashCode()
  {
    // The hash is the plain value, so instances that Equals finds equal share a hash. Reading it
    // may create the slot.
    return GetValue();
  }

  public override string ToString()
  {
    return string.Format("{0}", this.GetValue());
  }
}
