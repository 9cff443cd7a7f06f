/*
 * Carries one protobuf message holding an only_id, a Biological_status and a signed 64-bit time.
 * All three are marked required, so protobuf-net writes each of them on every serialization, even
 * when it holds its default value.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace RALREREL
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Game_data_livestock_pro_info")]
    public partial class Game_data_livestock_pro_info : global::ProtoBuf.IExtensible
    {
      private uint _only_id;
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"only_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint only_id
      {
        get { return _only_id; }
        set { _only_id = value; }
      }
      private Biological_status _status;
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public Biological_status status
      {
        get { return _status; }
        set { _status = value; }
      }
      /// <summary>
      /// Signed, unlike the unsigned time in the other record types here. With TwosComplement
      /// encoding, a negative value goes on the wire as a ten-byte varint.
      /// </summary>
      private long _time;
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long time
      {
        get { return _time; }
        set { _time = value; }
      }
      /// <summary>
      /// Holds any fields read from the wire that match no ProtoMember in this class, so they
      /// survive a read-then-write round trip.
      /// </summary>
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
