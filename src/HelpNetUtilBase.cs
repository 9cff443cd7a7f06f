/*
 * Builds and parses a fixed-layout packet header and supplies byte-buffer read and write helpers.
 * Every helper takes a shared offset by reference and moves it past what it read or wrote, so
 * consecutive calls walk the buffer field by field. TPkgHeader.Read uses those helpers to take its
 * fields in declaration order and converts the integers from network order. The integer helpers
 * use BitConverter's native order and leave any byte swapping to the caller.
 */
using System;
using System.Net;
using System.Text;
using UnityEngine;
/// <summary>
/// Pack = 1 lays the fields out with no padding, and Char_Flag is marshalled as a fixed two-element
/// array, so the marshalled layout follows field order exactly.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct TPkgHeader
{
    public int Int_Length;
    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 2)]
    public char[] Char_Flag;
    public int Int_Cmd;
    public byte Byte_En_Code;
    public byte Byte_Com_Code;
    public int Int_Flow;
    public byte Byte_Extend_Len;
    public TPkgHeader(int _cmd, byte _en_code, byte _com_code, int _flow, byte _extend_len)
    {
        // The constructor stores integers in network byte order. The length starts at 13, and
        // SetInt_Len later adds the body length to that same base.
        Int_Length = IPAddress.HostToNetworkOrder(13);
        Char_Flag = MsgDecode.TPkgHeaderLengthFlag;
        Int_Cmd = IPAddress.HostToNetworkOrder(_cmd);
        Byte_En_Code = _en_code;
        Byte_Com_Code = _com_code;
        Int_Flow = IPAddress.HostToNetworkOrder(_flow);
        Byte_Extend_Len = _extend_len;
    }
    public static TPkgHeader Read(byte[] buffer)
    {
        int offset = 0;
        TPkgHeader result = new TPkgHeader()
        {
            Int_Length = IPAddress.NetworkToHostOrder(HelpNetUtilBase.ReadInt32(buffer, ref offset)),
            Char_Flag = HelpNetUtilBase.ReadChars(buffer, ref offset),
            Int_Cmd = IPAddress.NetworkToHostOrder(HelpNetUtilBase.ReadInt32(buffer, ref offset)),
            Byte_En_Code = HelpNetUtilBase.ReadByte(buffer, ref offset),
            Byte_Com_Code = HelpNetUtilBase.ReadByte(buffer, ref offset),
            Int_Flow = IPAddress.NetworkToHostOrder(HelpNetUtilBase.ReadInt32(buffer, ref offset)),
            Byte_Extend_Len = HelpNetUtilBase.ReadByte(buffer, ref offset),
        };
        return result;
    }
    /// <summary>
    /// These getters swap the stored value, so they return host-order numbers for fields that were
    /// stored in network order, as the constructor and setters store them.
    /// </summary>
    public int GetInt_Cmd()
    {
        return IPAddress.NetworkToHostOrder(Int_Cmd);
    }

    public void SetInt_Len(int msgLength)
    {
        // Example: SetInt_Len(100) stores 113 in network order, and GetInt_Len on the same struct
        // swaps it back and returns 113.
        int len = 13 + msgLength;
        Int_Length = IPAddress.HostToNetworkOrder(len);
    }
    public int GetInt_Len() //返回信息的长度
    {
        return IPAddress.NetworkToHostOrder(Int_Length);
    }
    public void SetByte_En_Code(byte _code)
    {
        Byte_En_Code = _code;
    }
}
public class HelpNetUtilBase : MonoBehaviour
{

    public static char[] ReadChars(byte[] buffer, ref  int offset)
    {
        // Each of the two bytes becomes one char directly, so only single-byte character values
        // round-trip.
        char[] results = new char[2];
        for (int i = 0; i < results.Length; i++)
        {
            results[i] = (char)buffer[offset++];
        }
        return results;
    }
    public static void Write(byte[] buffer, char[] value, ref  int offset)
    {
        for (int i = 0; i < value.Length; i++)
        {
            byte[] bt = BitConverter.GetBytes(value[i]);
            // BitConverter yields two bytes per char, and the loop writes only the first of them.
            // On a little-endian host that is the low byte, so each char takes one byte, which is
            // the width ReadChars expects.
            for (int j = 0; j < bt.Length - 1; j++)
                buffer[offset++] = bt[j];
        }
    }
    public static char ReadCahr(byte[] buffer, ref  int offset)
    {
        char result = (char)buffer[offset];
        offset += 1;
        return result;
    }
    public static byte ReadByte(byte[] buffer, ref  int offset)
    {
        byte result = buffer[offset];
        offset += 1;
        return result;
    }

    public static void Write(byte[] buffer, char value, ref  int offset)
    {
        byte[] bt = BitConverter.GetBytes(value);
        for (int i = 0; i < bt.Length - 1; i++)
            buffer[offset++] = bt[i];
    }
    public static void Write(byte[] buffer, int value, ref  int offset)
    {
        // Writes four bytes in host order with no bounds check. A buffer that is too short throws
        // IndexOutOfRangeException after the earlier bytes are already written.
        byte[] bt = BitConverter.GetBytes(value);
        for (int i = 0; i < bt.Length; i++)
            buffer[offset++] = bt[i];
    }
    public static int ReadInt32(byte[] buffer, ref  int offset)
    {
        int result = BitConverter.ToInt32(buffer, offset);
        offset += sizeof(int);
        return result;
    }
    public static void Write(byte[] buffer, float value, ref  int offset)
    {
        byte[] bt = BitConverter.GetBytes(value);
        for (int i = 0; i < bt.Length; i++)
            buffer[offset++] = bt[i];
    }
    public static float ReadFloat(byte[] buffer, ref  int offset)
    {
        float result = BitConverter.ToSingle(buffer, offset);
        offset += sizeof(float);
        return result;
    }
    public static void Write(byte[] buffer, bool value, ref  int offset)
    {
        byte[] bt = BitConverter.GetBytes(value);
        for (int i = 0; i < bt.Length; i++)
            buffer[offset++] = bt[i];
    }
    public static bool ReadBoolean(byte[] buffer, ref  int offset)
    {
        // ToBoolean treats any non-zero byte as true. The offset moves one byte, matching the
        // single byte that Write(bool) emits.
        bool result = BitConverter.ToBoolean(buffer, offset);
        offset += 1;
        return result;
    }
    public static void Write(byte[] buffer, string value, ref  int offset)
    {
        // The layout is a 4-byte length prefix followed by the UTF-8 bytes. Null and empty strings
        // both write a prefix of 0, so ReadString returns either one as an empty string.
        if (string.IsNullOrEmpty(value) == false)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(value);
            HelpNetUtilBase.Write(buffer, bytes.Length, ref offset);
            for (int i = 0; i < bytes.Length; i++)
                buffer[offset++] = bytes[i];
        }
        else
        {
            HelpNetUtilBase.Write(buffer, 0, ref offset);
        }
    }
    public static string ReadString(byte[] buffer, ref int offset)
    {
        int len = HelpNetUtilBase.ReadInt32(buffer, ref offset);
        string result = string.Empty;
        // Example: "ab" is stored as prefix 2 plus two bytes, so reading it moves the offset by 6.
        // A zero or negative prefix skips this block and returns empty, with the offset past the
        // prefix only. A prefix larger than the remaining bytes throws before anything is copied.
        if (len > 0)
        {
            if (offset < 0 || offset > buffer.Length || len > buffer.Length - offset)
                throw new ArgumentException("String length exceeds the remaining buffer.");
            byte[] tempBuffer = new byte[len];
            Buffer.BlockCopy(buffer, offset, tempBuffer, 0, len);
            offset += len;
            result = Encoding.UTF8.GetString(tempBuffer);
        }
        return result;
    }
}
