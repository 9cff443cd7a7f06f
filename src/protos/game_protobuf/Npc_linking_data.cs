/*
 * Groups an npc_id with its npc_linking and next_linking values, three reward amounts (diamond,
 * exp, money), a triger_plot value and a nested Npc_reward_items message into one protobuf-net
 * message. Every field is marked required, so each is always written, even when it is 0.
 * Npc_linking_info carries a list of these entries.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace protos.game_protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Npc_linking_data")]
    public partial class Npc_linking_data : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// Tags 1 to 8 fix each field's place on the wire. A reader with its own schema matches
      /// fields by these numbers, not by name.
      /// </summary>
      private uint _npc_id;
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"npc_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint npc_id
      {
        get { return _npc_id; }
        set { _npc_id = value; }
      }
      private uint _npc_linking;
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"npc_linking", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint npc_linking
      {
        get { return _npc_linking; }
        set { _npc_linking = value; }
      }
      private uint _next_linking;
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"next_linking", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint next_linking
      {
        get { return _next_linking; }
        set { _next_linking = value; }
      }
      /// <summary>
      /// The reward amounts are unsigned varints, so they cannot be negative. Larger values take
      /// more bytes: up to 127 fits in one byte, and 128 needs two.
      /// </summary>
      private uint _reward_diamond;
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"reward_diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint reward_diamond
      {
        get { return _reward_diamond; }
        set { _reward_diamond = value; }
      }
      private uint _reward_exp;
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"reward_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint reward_exp
      {
        get { return _reward_exp; }
        set { _reward_exp = value; }
      }
      private uint _reward_money;
      [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"reward_money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint reward_money
      {
        get { return _reward_money; }
        set { _reward_money = value; }
      }
      private uint _triger_plot;
      [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"triger_plot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint triger_plot
      {
        get { return _triger_plot; }
        set { _triger_plot = value; }
      }
      /// <summary>
      /// Starts null and stays null unless decoded data contains field 8 or code assigns it, so
      /// readers should check it before use.
      /// </summary>
      private Npc_reward_items _items = null;
      [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public Npc_reward_items items
      {
        get { return _items; }
        set { _items = value; }
      }
      /// <summary>
      /// Holds fields with unknown tags so a decoded entry can be written back without losing them.
      /// </summary>
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
