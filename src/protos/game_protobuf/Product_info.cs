/*
 * Describes one product entry: its id, level, count, time and exp; a list of Product_raw_info
 * (raw_id, raw_count) pairs; base money with a min and a max; recycle money and diamond; a
 * stacking limit; and a friend point value. All scalar fields are required and always written.
 * raw_conf is the only repeated field and may be empty. Product_conf carries a list of these
 * entries.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace protos.game_protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Product_info")]
    public partial class Product_info : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// Every required uint is written even at 0, as a tag byte followed by a varint. For example,
      /// id 300 is the tag byte 0x08 and the two value bytes 0xAC 0x02.
      /// </summary>
      private uint _id;
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint id
      {
        get { return _id; }
        set { _id = value; }
      }
      private uint _level;
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint level
      {
        get { return _level; }
        set { _level = value; }
      }
      private uint _count;
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint count
      {
        get { return _count; }
        set { _count = value; }
      }
      private uint _time;
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint time
      {
        get { return _time; }
        set { _time = value; }
      }
      private uint _exp;
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint exp
      {
        get { return _exp; }
        set { _exp = value; }
      }
      /// <summary>
      /// Tag 6 is repeated: each Product_raw_info is written as its own length-prefixed field 6, in
      /// list order, and decoding appends to this readonly list.
      /// </summary>
      private readonly global::System.Collections.Generic.List<Product_raw_info> _raw_conf = new global::System.Collections.Generic.List<Product_raw_info>();
      [global::ProtoBuf.ProtoMember(6, Name=@"raw_conf", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<Product_raw_info> raw_conf
      {
        get { return _raw_conf; }
      }
  
      private uint _base_money;
      [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"base_money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint base_money
      {
        get { return _base_money; }
        set { _base_money = value; }
      }
      /// <summary>
      /// No ordering between base_money, base_money_min and base_money_max is checked here. The
      /// values round-trip exactly as assigned.
      /// </summary>
      private uint _base_money_min;
      [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"base_money_min", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint base_money_min
      {
        get { return _base_money_min; }
        set { _base_money_min = value; }
      }
      private uint _base_money_max;
      [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"base_money_max", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint base_money_max
      {
        get { return _base_money_max; }
        set { _base_money_max = value; }
      }
      private uint _recycle_money;
      [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"recycle_money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint recycle_money
      {
        get { return _recycle_money; }
        set { _recycle_money = value; }
      }
      private uint _recycle_diamond;
      [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"recycle_diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint recycle_diamond
      {
        get { return _recycle_diamond; }
        set { _recycle_diamond = value; }
      }
      /// <summary>
      /// A stacking limit of 0 is written like any other value, since the field is required. This
      /// class gives 0 no special meaning.
      /// </summary>
      private uint _stacking_limit;
      [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"stacking_limit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint stacking_limit
      {
        get { return _stacking_limit; }
        set { _stacking_limit = value; }
      }
      /// <summary>
      /// protobuf-net writes fields in tag order, not in declaration order, so on the wire the
      /// raw_conf entries sit between exp (tag 5) and base_money (tag 7).
      /// </summary>
      private uint _friend_point;
      [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"friend_point", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint friend_point
      {
        get { return _friend_point; }
        set { _friend_point = value; }
      }
      /// <summary>
      /// Holds fields with unknown tags so they survive a read and a rewrite.
      /// </summary>
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
