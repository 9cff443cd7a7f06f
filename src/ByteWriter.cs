/*
 * Builds a byte array in memory through a BinaryWriter: integers are written as four little-endian
 * bytes and strings with a length prefix. GetAllBytes copies out everything written so far.
 */
using UnityEngine;
using System.IO;

public class ByteWriter
{
    private MemoryStream stream;
    private BinaryWriter writer;

    public ByteWriter()
    {
        stream = new MemoryStream();
        writer = new BinaryWriter(stream);
    }

    public void writeByte(byte value)
    {
        writer.Write(value);
    }

    public void WriteInt(int value)
    {
        writer.Write(value);
    }

    public void WriteString(string value)
    {
        writer.Write(value);
    }

    public void WriteBytes(byte[] buffer)
    {
        writer.Write(buffer);
    }

    public byte[] GetAllBytes()
    {
        byte[] buffer = new byte[stream.Length];
        // After rewinding and reading, the position is back at the end, so later writes still
        // append.
        stream.Position = 0;
        stream.Read(buffer, 0, buffer.Length);
        return buffer;
    }
    public void Close()
    {
        writer.Close();
    }
}
