// Stand-in for the game server's packet framing: the 17-byte big-endian TPkgHeader and the body byte tables of EncryptDecrypt.
using System;
using System.Collections.Generic;
using System.IO;

public static class Wire
{
    public const int HeaderLength = 17;

    /// <summary>
    /// Reads one client packet. The body is returned as plain payload bytes (the inside of its
    /// [int32 len][payload] record), or an empty array for a header-only packet. False at end of stream.
    /// </summary>
    public static bool Read(Stream stream, out int cmd, out int flow, out byte[] payload)
    {
        cmd = 0;
        flow = 0;
        payload = null;
        byte[] header = ReadExactly(stream, HeaderLength);
        if (header == null)
        {
            return false;
        }
        int length = BigEndian(header, 0);
        cmd = BigEndian(header, 6);
        flow = BigEndian(header, 12);
        byte[] body = ReadExactly(stream, length + 4 - HeaderLength);
        if (body == null)
        {
            return false;
        }
        for (int i = 0; i < body.Length; i++)
        {
            body[i] = EncryptDecrypt.m_RecvByteMap[body[i]];
        }
        if (body.Length < 4)
        {
            payload = new byte[0];
            return true;
        }
        int recordLength = Math.Min(BigEndian(body, 0), body.Length - 4);
        payload = new byte[recordLength];
        Array.Copy(body, 4, payload, 0, recordLength);
        return true;
    }

    /// <summary>
    /// One server packet. A null payload gives a header-only packet; an empty payload gives the
    /// 4-byte zero length record, which the client decodes as a default message.
    /// </summary>
    public static byte[] Packet(int cmd, int flow, byte[] payload)
    {
        byte[] body = new byte[0];
        if (payload != null)
        {
            body = new byte[4 + payload.Length];
            PutBigEndian(body, 0, payload.Length);
            Array.Copy(payload, 0, body, 4, payload.Length);
        }
        return Frame(cmd, flow, body);
    }

    /// <summary>
    /// A cmd 32 container: each record is [int16 sub-cmd][int32 len][payload].
    /// </summary>
    public static byte[] Container(int flow, List<KeyValuePair<int, byte[]>> messages)
    {
        MemoryStream ms = new MemoryStream();
        foreach (KeyValuePair<int, byte[]> message in messages)
        {
            byte[] record = new byte[6];
            record[0] = (byte)(message.Key >> 8);
            record[1] = (byte)message.Key;
            PutBigEndian(record, 2, message.Value.Length);
            ms.Write(record, 0, record.Length);
            ms.Write(message.Value, 0, message.Value.Length);
        }
        return Frame(32, flow, ms.ToArray());
    }

    static byte[] Frame(int cmd, int flow, byte[] body)
    {
        byte[] packet = new byte[HeaderLength + body.Length];
        PutBigEndian(packet, 0, 13 + body.Length);
        packet[4] = (byte)'A';
        packet[5] = (byte)'C';
        PutBigEndian(packet, 6, cmd);
        byte sum = 0;
        for (int i = 0; i < body.Length; i++)
        {
            sum += body[i];
            packet[HeaderLength + i] = EncryptDecrypt.m_SendByteMap[body[i]];
        }
        packet[10] = (byte)(~sum + 1);
        packet[11] = 0;
        PutBigEndian(packet, 12, flow);
        packet[16] = 0;
        return packet;
    }

    static byte[] ReadExactly(Stream stream, int count)
    {
        byte[] buffer = new byte[Math.Max(count, 0)];
        int done = 0;
        while (done < buffer.Length)
        {
            int read = stream.Read(buffer, done, buffer.Length - done);
            if (read <= 0)
            {
                return null;
            }
            done += read;
        }
        return buffer;
    }

    static int BigEndian(byte[] b, int offset)
    {
        return (b[offset] << 24) | (b[offset + 1] << 16) | (b[offset + 2] << 8) | b[offset + 3];
    }

    static void PutBigEndian(byte[] b, int offset, int value)
    {
        b[offset] = (byte)(value >> 24);
        b[offset + 1] = (byte)(value >> 16);
        b[offset + 2] = (byte)(value >> 8);
        b[offset + 3] = (byte)value;
    }
}
