/*
 * Reports a user's money, diamond, exp, flourish and friend_score as required fields, plus
 * task_score and app_count as optional fields that protobuf-net omits when they are 0. A reader
 * cannot tell an omitted optional field from one sent as 0, since both come back as 0.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace protos.game_protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"User_money_info")]
    public partial class User_money_info : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// All values are uint, so a balance cannot be negative. In an unchecked context, subtracting
      /// 1 from 0 wraps around to 4294967295.
      /// </summary>
      private uint _money;
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint money
      {
        get { return _money; }
        set { _money = value; }
      }
      private uint _diamond;
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint diamond
      {
        get { return _diamond; }
        set { _diamond = value; }
      }
      private uint _exp;
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint exp
      {
        get { return _exp; }
        set { _exp = value; }
      }
      private uint _flourish;
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"flourish", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint flourish
      {
        get { return _flourish; }
        set { _flourish = value; }
      }
      private uint _friend_score;
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"friend_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint friend_score
      {
        get { return _friend_score; }
        set { _friend_score = value; }
      }
      /// <summary>
      /// Tags 6 and 7 are optional: task_score 0 writes no bytes, while task_score 5 adds two bytes
      /// (tag 0x30, value 0x05).
      /// </summary>
      private uint _task_score;
      [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"task_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(uint))]
      public uint task_score
      {
        get { return _task_score; }
        set { _task_score = value; }
      }
      private uint _app_count;
      [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"app_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(uint))]
      public uint app_count
      {
        get { return _app_count; }
        set { _app_count = value; }
      }
      /// <summary>
      /// Keeps unknown fields from a sender with a wider schema, so rewriting the message does not
      /// drop them.
      /// </summary>
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
