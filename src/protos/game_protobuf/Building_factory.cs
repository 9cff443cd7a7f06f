/*
 * One Building_factory configuration entry: an id plus gold, time, level, reward_exp and
 * reward_pro. All six are unsigned and required, so every entry writes all six fields.
 * Building_conf keeps a list of these in its factory table.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace protos.game_protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Building_factory")]
    public partial class Building_factory : global::ProtoBuf.IExtensible
    {
      private uint _id;
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint id
      {
        get { return _id; }
        set { _id = value; }
      }
      /// <summary>
      /// Unsigned varint: larger values take more bytes on the wire but can never be negative.
      /// </summary>
      private uint _gold;
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint gold
      {
        get { return _gold; }
        set { _gold = value; }
      }
      /// <summary>
      /// 32-bit unsigned, unlike the 64-bit time fields in the Game_data records, so its maximum is
      /// uint.MaxValue.
      /// </summary>
      private uint _time;
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint time
      {
        get { return _time; }
        set { _time = value; }
      }
      private uint _level;
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint level
      {
        get { return _level; }
        set { _level = value; }
      }
      private uint _reward_exp;
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"reward_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint reward_exp
      {
        get { return _reward_exp; }
        set { _reward_exp = value; }
      }
      /// <summary>
      /// Tag 6 is the last field. Building_special repeats the same layout and adds an optional tag
      /// 7, so each of the two types can decode the other's shared fields.
      /// </summary>
      private uint _reward_pro;
      [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"reward_pro", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint reward_pro
      {
        get { return _reward_pro; }
        set { _reward_pro = value; }
      }
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
