/*
 * Frames outgoing messages and splits incoming byte streams into messages for a binary protocol
 * whose fixed 17-byte header starts with the flag 'A','C'. Encode serializes a body through NetAPI
 * and prefixes it with a big-endian length. It can also remap the body through the send table and
 * store a checksum in the header, then puts the marshalled header in front. Decode joins new bytes
 * to any leftover from the previous call and walks header after header, remapping each body
 * through the receive table before deserializing it. Unparsed trailing bytes stay in cachedBuff,
 * so one instance must serve one ordered stream.
 */
using System;
using System.Net;
using System.Text;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.IO;

public class MsgData
{
	public int cmd;
	public int flow;

	public MsgData(int _cmd, int _flow)
	{
		cmd = _cmd;
		flow = _flow;
	}
}

public class MsgDecode
{
	/// <summary>
	/// Bytes left over from the previous Decode call; they are prepended to the next call's input.
	/// </summary>
	private List<byte> cachedBuff = new List<byte>(2);
	private UTF8Encoding utf8 = new UTF8Encoding();

	public MsgDecode(){}
	public void Dispose()
	{
		//必须为true
		Dispose(true);
		//通知垃圾回收器不再调用终结器
		GC.SuppressFinalize(this);
	}

	protected virtual void Dispose(bool flag) 
	{ 
		if (flag) 
		{ 
			(utf8 as IDisposable)?.Dispose(); 
			(cachedBuff as IDisposable)?.Dispose(); //释放托管资源 
		} 
	} 
	/// <summary>
	/// 打包数据
	/// </summary>
	public byte[] Encode(TPkgHeader header, object obj = null, bool encrypt = true)
	{
		System.IO.MemoryStream m = new System.IO.MemoryStream();
		System.IO.BinaryWriter bw = new BinaryWriter(m, new UTF8Encoding());

		if (obj != null)
		{
			byte[] stream = NetAPI.Serialization(header.GetInt_Cmd(), obj);
			WriteStream(stream, ref bw);

			stream = m.ToArray();
			header.SetInt_Len(stream.Length);

			// Worked example: a 30-byte stream with Byte_Extend_Len 0 gives encodeLen = 30 + 4 -
			// 17 = 17 bytes to checksum and remap.
			int start = header.Byte_Extend_Len + TPkgHeaderLength;
			int encodeLen = header.GetInt_Len() + 4 - start;
			if (encodeLen < 0 || encodeLen > stream.Length)
			{
				Log.Error("封包时，数据长度与包头中指定的长度不一致");
			}

			if (encrypt)
			{
				// The checksum is the byte sum of the unmapped bytes. It is stored negated, so sum
				// plus code wraps to 0 (sum 0x10 stores 0xF0).
				byte sum = 0;
				for (int i = 0; i < encodeLen; i++)
				{
					sum += stream[i];
					stream[i] = EncryptDecrypt.m_SendByteMap[stream[i]];
				}
				header.SetByte_En_Code((byte)(~sum + 1));       //验证
			}
            // Seeking to the start overwrites the body already in the stream, leaving the header
            // followed by the prepared stream.
            bw.BaseStream.Seek(0, SeekOrigin.Begin);
            bw.Write(StructToBytes(header));
			bw.Write(stream);
		}
		else
		{
		    bw.BaseStream.Seek(0, SeekOrigin.Begin);
            bw.Write(StructToBytes(header));
		}

		bw.Close();
		m.Close();

		return m.ToArray();
	}
	/// <summary>
	/// 解包数据 多包
	/// </summary>
	public Dictionary<MsgData, object> Decode(byte[] receivedBytes, int receivedLength)
	{
		byte[] buff = new byte[receivedLength];
		Array.Copy(receivedBytes, 0, buff, 0, buff.Length);

		// Merging with the cached tail lets a message split across receives be parsed whole.
		if (cachedBuff.Count > 0)
		{
			cachedBuff.AddRange(buff);
			buff = cachedBuff.ToArray();
			cachedBuff.Clear();
		}

		Dictionary<MsgData, object> rets = new Dictionary<MsgData, object>();
		
		MemoryStream m = new MemoryStream(buff);
		BinaryReader br = new BinaryReader(m, utf8);

		byte[] subBuf;

		while (true)
		{
			if (br.BaseStream.Length - br.BaseStream.Position < TPkgHeaderLength)
			{
				subBuf = br.ReadBytes((int)(br.BaseStream.Length - br.BaseStream.Position));
				cachedBuff.AddRange(subBuf);
				break;
			}

			byte[] buffHeader = br.ReadBytes(TPkgHeaderLength);
			TPkgHeader header = TPkgHeader.Read(buffHeader);
			// On a bad flag the cache is cleared and the rest of the input is dropped; messages
			// decoded so far are still returned.
			if (!Memcmp(header.Char_Flag, TPkgHeaderLengthFlag))
			{
				Log.Error("效验码 'A''C'验证失败");
				cachedBuff.Clear();
				break;
			}

            // Odd commands are logged, except 8721, but are still decoded.
            if (header.Int_Cmd % 2 > 0 
                && header.Int_Cmd != 8721) // 这个是特殊情况不需要报错误
            {
                //收到的数据都是响应协议
                Log.Error("服务器发送了错误的CMD,请检查" + header.Int_Cmd);
            }

			// Int_Length counts from 4 bytes into the header, so body length is Int_Length + 4 -
			// 17 (Int_Length 33 gives 20 body bytes).
			int lenght = header.Int_Length + 4 - TPkgHeaderLength;
			if (lenght > 0)
			{
				if (lenght <= br.BaseStream.Length - br.BaseStream.Position)
				{
					subBuf = br.ReadBytes(lenght);

					for (int i = 0; i < subBuf.Length; i++)
					{
						subBuf[i] = EncryptDecrypt.m_RecvByteMap[subBuf[i]];
					}

					BinaryReader r = new BinaryReader(new MemoryStream(subBuf));
					int index = 0;
					int thisLength = 0;
					byte[] b = null;

					bool isCalorieSync = header.Int_Cmd == 32;
					// The body holds one or more records: a big-endian 4-byte length and its
					// bytes, preceded for command 32 by a big-endian 2-byte command. A command-32
					// record of length 10 advances index by 16.
					do
					{
						int tcolor = header.Int_Cmd;
						if (isCalorieSync)
						{
							tcolor = ReadShort(r.ReadInt16());
						}

						thisLength = ReadInt(r.ReadInt32());
						index += thisLength + 4;
						if (isCalorieSync)
						{
							index += 2;
						}

						b = r.ReadBytes(thisLength);
						
						var retmsg = NetAPI.Deserialize(tcolor, b);
						// MsgData keeps default reference equality, so every entry gets its own
						// key even with repeated command and flow.
						rets.Add(new MsgData(tcolor, header.Int_Flow), retmsg);
					}
					while (index < lenght);

					//有继续数据
					if ((br.BaseStream.Length > br.BaseStream.Position))
					{
						continue;
					}
				}
				else
				{
					subBuf = br.ReadBytes((int)(br.BaseStream.Length - br.BaseStream.Position));
					// The header is cached again with the partial body, so the next call re-reads
					// the whole message from its header.
					cachedBuff.AddRange(buffHeader);
					cachedBuff.AddRange(subBuf);
					break;
				}
			}
			else
			{
				// A message with no body is reported with a null value.
				rets.Add(new MsgData( header.Int_Cmd, header.Int_Flow), null);
				//有继续数据
				if ((br.BaseStream.Length > br.BaseStream.Position))
				{
					continue;
				}
			}
			// Reached when the buffer is used up exactly, leaving nothing cached.
			break;
		}
		return rets;
	}

	void WriteStream(byte[] streamData, ref System.IO.BinaryWriter bw)
	{
		// An empty body writes nothing, not even a length prefix.
		if (streamData.Length > 0)
		{
			byte[] temp = new byte[streamData.Length];
			for (int i = 0; i < streamData.Length; i++)
			{
				temp[i] = streamData[i];
			}
			int length = temp.Length;
			bw.Write(WriteInt(length));
			bw.Write(temp);
		}
	}

	byte[] WriteString(string _value)
	{
		System.IO.MemoryStream m = new System.IO.MemoryStream();
		System.IO.BinaryWriter bw = new BinaryWriter(m, new UTF8Encoding());
		if (_value.Length > 0)
		{
			byte[] temp = System.Text.Encoding.UTF8.GetBytes(_value);
			int length = temp.Length;
			// This length is written in BinaryWriter's little-endian order, unlike the
			// network-order prefix in WriteStream; an empty string gives an empty array.
			bw.Write(length);
			bw.Write(temp);
		}
		return m.ToArray();
	}

	int ReadInt(int _value)
	{
		int rv = IPAddress.NetworkToHostOrder(_value);
		return rv;
	}

	Int16 ReadShort(Int16 _value)
	{
		Int16 rv = IPAddress.NetworkToHostOrder(_value);
		return rv;
	}

	int WriteInt(int _value)
	{
		int rv = IPAddress.HostToNetworkOrder(_value);
		return rv;
	}

	/// <summary>
	/// Big-endian: 0x01020304 becomes 01 02 03 04.
	/// </summary>
	public static byte[] IntToBytes(int value)
	{
		byte[] src = new byte[4];
		src[0] = (byte)((value >> 24) & 0xFF);
		src[1] = (byte)((value >> 16) & 0xFF);
		src[2] = (byte)((value >> 8) & 0xFF);
		src[3] = (byte)(value & 0xFF);
		return src;
	}

	/// <summary>
	/// Reads b[0] as the lowest byte, i.e. little-endian order.
	/// </summary>
	public static int BytesToInt(byte[] b)
	{
		return b[0] | (b[1] << 8) | (b[2] << 16) | (b[3] << 24);
	}

	public static object BytesToStruct(byte[] bytes, Type type)
	{
		// Returns null when the array is shorter than the marshalled size of the type.
		int size = Marshal.SizeOf(type);
		if (size > bytes.Length)
		{
			return null;
		}
		IntPtr structPtr = Marshal.AllocHGlobal(size);
		Marshal.Copy(bytes, 0, structPtr, size);
		object obj = Marshal.PtrToStructure(structPtr, type);
		Marshal.FreeHGlobal(structPtr);
		return obj;
	}

	/// <summary>
	/// Returns the number of bytes consumed, so a caller can advance index to the next structure.
	/// </summary>
	public static int ByteArrayToStructure(byte[] bytearray, ref object obj, int index)
	{
		int rawsize = Marshal.SizeOf(obj);
		IntPtr buffer = Marshal.AllocHGlobal(rawsize);

		Marshal.Copy(bytearray, index, buffer, rawsize);
		obj = Marshal.PtrToStructure(buffer, obj.GetType());
		Marshal.FreeHGlobal(buffer);
		return rawsize;
	}
	/**结构体转反序列化des */
	public static byte[] StructToBytes(object structObj)
	{
		int size = Marshal.SizeOf(structObj);
		byte[] bytes = new byte[size];
		IntPtr structPtr = Marshal.AllocHGlobal(size);
		Marshal.StructureToPtr(structObj, structPtr, false);
		Marshal.Copy(structPtr, bytes, 0, size);
		Marshal.FreeHGlobal(structPtr);
		return bytes;
	}

	/// <summary>
	/// 验证报头帧标志是否为‘A’‘C’
	/// </summary>
	/// <param name="c1"></param>
	/// <param name="c2"></param>
	/// <returns></returns>
	public static bool Memcmp(char[] c1, char[] c2)
	{
		if (c1.Length != c2.Length)
		{
			return false;
		}
		for (int i = 0; i < c1.Length; i++)
		{
			if (c1[i] != c2[i])
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Decode needs at least this many bytes before it parses a header; fewer are cached.
	/// </summary>
	public const int TPkgHeaderLength = 17;           //包总长度
	public static char[] TPkgHeaderLengthFlag = new char[2] { 'A', 'C' };  //包头标识
}
