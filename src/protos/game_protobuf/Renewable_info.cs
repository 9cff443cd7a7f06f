/*
 * Holds six required uint values for one renewable entry: id, friend_help, harvest_count, time,
 * harvest_id and obstacle_id. Product_conf keeps these in its renewable list, alongside its
 * Product_info list, and every field is always written, even at 0.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace protos.game_protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Renewable_info")]
    public partial class Renewable_info : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// This id shares its name with Product_info.id, but the two are separate fields in separate
      /// lists, and nothing in this class links them.
      /// </summary>
      private uint _id;
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint id
      {
        get { return _id; }
        set { _id = value; }
      }
      private uint _friend_help;
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"friend_help", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint friend_help
      {
        get { return _friend_help; }
        set { _friend_help = value; }
      }
      /// <summary>
      /// Each value is a plain varint with no zigzag step. A harvest_count of 200 is the tag byte
      /// 0x18 followed by the two bytes 0xC8 0x01.
      /// </summary>
      private uint _harvest_count;
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"harvest_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint harvest_count
      {
        get { return _harvest_count; }
        set { _harvest_count = value; }
      }
      private uint _time;
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint time
      {
        get { return _time; }
        set { _time = value; }
      }
      private uint _harvest_id;
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"harvest_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint harvest_id
      {
        get { return _harvest_id; }
        set { _harvest_id = value; }
      }
      private uint _obstacle_id;
      [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"obstacle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint obstacle_id
      {
        get { return _obstacle_id; }
        set { _obstacle_id = value; }
      }
      /// <summary>
      /// Stores fields with tags this class does not declare, so they round-trip intact.
      /// </summary>
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
