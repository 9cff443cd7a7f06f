using System;

/// <summary>
/// Keys and slot counts for the TssSdt scrambled numbers. A value is XORed with a one-byte key
/// repeated over all its bytes, so XORing again with the same key gives it back.
/// </summary>
public static class TssSdtDataTypeFactory
{
  private const int VALUE_ARRAY_SIZE = 3;
  private static Random mRandom = new Random();

  public static int GetValueArraySize()
  {
    return VALUE_ARRAY_SIZE;
  }

  public static int GetRandomValueIndex()
  {
    return mRandom.Next(0, VALUE_ARRAY_SIZE);
  }

  public static byte GetByteXORKey()
  {
    return (byte)mRandom.Next(1, 256);
  }

  public static int GetIntXORValue(int v, byte key)
  {
    return v ^ (int)(0x01010101u * key);
  }

  public static float GetFloatXORValue(float v, byte key)
  {
    return BitConverter.Int32BitsToSingle(GetIntXORValue(BitConverter.SingleToInt32Bits(v), key));
  }

  public static double GetDoubleXORValue(double v, byte key)
  {
    long mask = (long)(0x0101010101010101ul * key);
    return BitConverter.Int64BitsToDouble(BitConverter.DoubleToInt64Bits(v) ^ mask);
  }
}
