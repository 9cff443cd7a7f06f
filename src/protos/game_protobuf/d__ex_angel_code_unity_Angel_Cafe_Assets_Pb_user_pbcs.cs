/*
 * Declares protobuf-net message contracts for a group of user records and for table-like data in
 * which a wrapper message holds one repeated field of row messages, and each row may embed small
 * pair messages such as Order_need or Reward_prop. Each class only holds fields; protobuf-net
 * reads the ProtoMember numbers to encode and decode it. The number, not the property name or
 * where the property sits in the class, identifies a field on the wire. Each class implements
 * IExtensible the same way, so fields it does not declare are kept per instance rather than
 * dropped.
 */
using pb = global::ProtoBuf;

namespace protos.game_protobuf
{
  /// <summary>
  /// Has five required scalar fields, numbered 1 to 5. With IsRequired = true, protobuf-net writes
  /// each field even when it holds its default: an empty name still goes out as tag 0x0A with
  /// length 0x00, and icon_index = 0 goes out as 0x10 0x00.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"User_base_info")]
  public class User_base_info : pb::IExtensible
  {
    /// <summary>
    /// The string fields start null and the uint fields start at 0 until they are assigned or
    /// decoded.
    /// </summary>
    private string _name;
    private uint _icon_index;
    private string _facebook_url;
    private uint _people_linking;
    private uint _people_linking_level;
    private pb::IExtension extensionObject;

    /// <summary>
    /// A string with DataFormat.Default is length-delimited UTF-8, so name = "abc" encodes as 0x0A
    /// 0x03 followed by those three bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    /// <summary>
    /// TwosComplement on a uint gives a plain varint of 7 bits per byte, low group first, with the
    /// high bit set on every byte but the last. icon_index = 300 encodes as tag 0x10 then 0xAC
    /// 0x02. Values under 128 take one byte and uint.MaxValue takes five.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"icon_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint icon_index
    {
      get { return _icon_index; }
      set { _icon_index = value; }
    }
    /// <summary>
    /// Uses the same length-delimited encoding as name; field 3 gives tag byte 0x1A.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"facebook_url", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string facebook_url
    {
      get { return _facebook_url; }
      set { _facebook_url = value; }
    }
    /// <summary>
    /// Fields 4 and 5 carry tag bytes 0x20 and 0x28, each followed by a varint.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"people_linking", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint people_linking
    {
      get { return _people_linking; }
      set { _people_linking = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"people_linking_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint people_linking_level
    {
      get { return _people_linking_level; }
      set { _people_linking_level = value; }
    }
    #region IExtensible
    /// <summary>
    /// protobuf-net calls this explicit IExtensible member while decoding to store field numbers
    /// this class does not declare, and while encoding to write them back out. With createIfMissing
    /// false it can return null when nothing was stored. With true, Extensible.GetExtensionObject
    /// first creates the holder in extensionObject, which is why the field is passed by ref.
    /// </summary>
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      => pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    #endregion
  }

  /// <summary>
  /// Unlike the other messages, its single field is optional and has a declared default.
  /// protobuf-net skips writing test when it equals 0, so an instance with test = 0 encodes to zero
  /// bytes and decodes back to 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"User_game_info")]
  public class User_game_info : pb::IExtensible
  {
    /// <summary>
    /// Keep this initializer equal to the DefaultValue attribute. If they differed, a value equal
    /// to the attribute would be left out on encode and then read back as the initializer's value.
    /// </summary>
    private int _test = default(int);
    private pb::IExtension extensionObject;

    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"test", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int test
    {
      get { return _test; }
      set { _test = value; }
    }
    #region IExtensible
    /// <summary>
    /// This is the same lazy extension holder as in the other messages; here it also catches any
    /// field number other than 1.
    /// </summary>
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      => pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    #endregion
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"User_info")]
  public class User_info : pb::IExtensible
  {
    private protos.game_protobuf.User_money_info _money = default(protos.game_protobuf.User_money_info);
    private protos.game_protobuf.User_base_info _base = default(protos.game_protobuf.User_base_info);
    private pb::IExtension extensionObject;

    /// <summary>
    /// DataFormat.Default on a message-typed member means length-prefixed embedding. Field 1 is
    /// written as tag 0x0A, then the byte length of the encoded child, then the child's own fields.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"money", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public protos.game_protobuf.User_money_info money
    {
      get { return _money; }
      set { _money = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"base", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public protos.game_protobuf.User_base_info @base
    {
      get { return _base; }
      set { _base = value; }
    }
    #region IExtensible
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      => pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    #endregion
  }

  /// <summary>
  /// A pair of required uints, stored as elements of Game_data_extend_info.items_info. property_id
  /// = 3 with property_num = 10 encodes as 0x08 0x03 0x10 0x0A, four bytes in all.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Game_data_extend_itmes_info")]
  public class Game_data_extend_itmes_info : pb::IExtensible
  {
    private uint _property_id;
    private uint _property_num;
    private pb::IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"property_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint property_id
    {
      get { return _property_id; }
      set { _property_id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"property_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint property_num
    {
      get { return _property_num; }
      set { _property_num = value; }
    }
    #region IExtensible
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      => pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    #endregion
  }

  /// <summary>
  /// Has five required scalars (1, 2, 3, 5, 6) and one repeated list at field 4. protobuf-net
  /// matches fields by number, so renumbering a member or reusing a number would send existing
  /// encoded data into the wrong property.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Game_data_extend_info")]
  public class Game_data_extend_info : pb::IExtensible
  {
    /// <summary>
    /// The list is readonly, created here, and has a getter-only property. protobuf-net therefore
    /// decodes field 4 by appending each element to this existing list, so merging into an instance
    /// that already holds items adds to them instead of replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<protos.game_protobuf.Game_data_extend_itmes_info> _items_info = new global::System.Collections.Generic.List<protos.game_protobuf.Game_data_extend_itmes_info>();
    private uint _index;
    private uint _gold;
    private uint _prosperity;
    private uint _time;
    private uint _acquireexp;
    private pb::IExtension extensionObject;

    /// <summary>
    /// Because these scalars are required, a row with gold = 0 still carries 0x10 0x00 on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint index
    {
      get { return _index; }
      set { _index = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint gold
    {
      get { return _gold; }
      set { _gold = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"prosperity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint prosperity
    {
      get { return _prosperity; }
      set { _prosperity = value; }
    }
    /// <summary>
    /// This repeated message field is not packed. Each item is written as its own tag 0x22 plus a
    /// length plus the body, so two four-byte items cost 12 bytes, and an empty list writes
    /// nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name=@"items_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<protos.game_protobuf.Game_data_extend_itmes_info> items_info
    {
      get { return _items_info; }
    }

    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint time
    {
      get { return _time; }
      set { _time = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"acquireexp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint acquireexp
    {
      get { return _acquireexp; }
      set { _acquireexp = value; }
    }
    #region IExtensible
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      => pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    #endregion
  }

  /// <summary>
  /// A top-level wrapper whose only content is the extend_info list. An instance with no rows
  /// encodes to zero bytes, and decoding zero bytes gives an empty list, not null.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Game_data_extend_conf")]
  public class Game_data_extend_conf : pb::IExtensible
  {
    private readonly global::System.Collections.Generic.List<protos.game_protobuf.Game_data_extend_info> _extend_info = new global::System.Collections.Generic.List<protos.game_protobuf.Game_data_extend_info>();
    private pb::IExtension extensionObject;

    /// <summary>
    /// Each element is embedded as tag 0x0A, its length, then the row's own fields; a row with an
    /// empty items_info list still costs the bytes of its five required scalars.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"extend_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<protos.game_protobuf.Game_data_extend_info> extend_info
    {
      get { return _extend_info; }
    }
    #region IExtensible
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      => pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    #endregion
  }

  /// <summary>
  /// The same wrapper pattern as Game_data_extend_conf, holding Primary_order_data rows at field 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Primary_order_info")]
  public class Primary_order_info : pb::IExtensible
  {
    private readonly global::System.Collections.Generic.List<protos.game_protobuf.Primary_order_data> _primary_order = new global::System.Collections.Generic.List<protos.game_protobuf.Primary_order_data>();
    private pb::IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, Name=@"primary_order", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<protos.game_protobuf.Primary_order_data> primary_order
    {
      get { return _primary_order; }
    }
    #region IExtensible
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      => pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    #endregion
  }

  /// <summary>
  /// All four order-data classes use this requirement pair, and each puts it at field 3. need_id =
  /// 5 with need_num = 2 encodes as 0x08 0x05 0x10 0x02. Embedded in an order, it gains tag 0x1A
  /// and length 0x04, six bytes per entry. Changing its numbers changes the encoding of all four
  /// order rows.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Order_need")]
  public class Order_need : pb::IExtensible
  {
    private uint _need_id;
    private uint _need_num;
    private pb::IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"need_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint need_id
    {
      get { return _need_id; }
      set { _need_id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"need_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint need_num
    {
      get { return _need_num; }
      set { _need_num = value; }
    }
    #region IExtensible
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      => pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    #endregion
  }

  /// <summary>
  /// An order row with required id and level, a repeated order_need list at field 3, and five more
  /// required uints at fields 4 to 8. The scalars are always written; field 3 adds one entry per
  /// list element and nothing when the list is empty.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Primary_order_data")]
  public class Primary_order_data : pb::IExtensible
  {
    /// <summary>
    /// Like every list here, this one is created with the instance and has no setter, so callers
    /// fill it with Add and decoding appends to it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<protos.game_protobuf.Order_need> _order_need = new global::System.Collections.Generic.List<protos.game_protobuf.Order_need>();
    private uint _id;
    private uint _level;
    private uint _reward_exp;
    private uint _reward_gold;
    private uint _popularity;
    private uint _reward_npc_id;
    private uint _orderDes;
    private pb::IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint id
    {
      get { return _id; }
      set { _id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint level
    {
      get { return _level; }
      set { _level = value; }
    }
    [global::ProtoBuf.ProtoMember(3, Name=@"order_need", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<protos.game_protobuf.Order_need> order_need
    {
      get { return _order_need; }
    }

    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"reward_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint reward_exp
    {
      get { return _reward_exp; }
      set { _reward_exp = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"reward_gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint reward_gold
    {
      get { return _reward_gold; }
      set { _reward_gold = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"popularity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint popularity
    {
      get { return _popularity; }
      set { _popularity = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"reward_npc_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint reward_npc_id
    {
      get { return _reward_npc_id; }
      set { _reward_npc_id = value; }
    }
    /// <summary>
    /// orderDes is carried as a uint varint at field 8 with tag byte 0x40, so it holds a number,
    /// not text.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"orderDes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint orderDes
    {
      get { return _orderDes; }
      set { _orderDes = value; }
    }
    #region IExtensible
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      => pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    #endregion
  }

  /// <summary>
  /// The item pair used by Middle, Advanced and Black order rows. It is field 6 in Middle, 10 in
  /// Advanced and 4 in Black, so its tag bytes there are 0x32, 0x52 and 0x22.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Reward_prop")]
  public class Reward_prop : pb::IExtensible
  {
    private uint _prop_id;
    private uint _prop_num;
    private pb::IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"prop_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint prop_id
    {
      get { return _prop_id; }
      set { _prop_id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"prop_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint prop_num
    {
      get { return _prop_num; }
      set { _prop_num = value; }
    }
    #region IExtensible
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      => pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    #endregion
  }

  /// <summary>
  /// The wrapper for Middle_order_data rows at field 1, with the same empty-list and append
  /// behaviour as the other wrappers.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Middle_order_info")]
  public class Middle_order_info : pb::IExtensible
  {
    private readonly global::System.Collections.Generic.List<protos.game_protobuf.Middle_order_data> _middle_order = new global::System.Collections.Generic.List<protos.game_protobuf.Middle_order_data>();
    private pb::IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, Name=@"middle_order", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<protos.game_protobuf.Middle_order_data> middle_order
    {
      get { return _middle_order; }
    }
    #region IExtensible
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      => pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    #endregion
  }

  /// <summary>
  /// Has two repeated lists, order_need at 3 and reward_prop at 6, between required scalars.
  /// protobuf-net accepts fields in any order on input, so a stream that has field 6 before field 3
  /// still fills the right lists.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Middle_order_data")]
  public class Middle_order_data : pb::IExtensible
  {
    private readonly global::System.Collections.Generic.List<protos.game_protobuf.Order_need> _order_need = new global::System.Collections.Generic.List<protos.game_protobuf.Order_need>();
    private readonly global::System.Collections.Generic.List<protos.game_protobuf.Reward_prop> _reward_prop = new global::System.Collections.Generic.List<protos.game_protobuf.Reward_prop>();
    private uint _id;
    private uint _level;
    private uint _reward_Exp;
    private uint _reward_friend_point;
    private uint _ordertime;
    private pb::IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint id
    {
      get { return _id; }
      set { _id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint level
    {
      get { return _level; }
      set { _level = value; }
    }
    [global::ProtoBuf.ProtoMember(3, Name=@"order_need", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<protos.game_protobuf.Order_need> order_need
    {
      get { return _order_need; }
    }

    /// <summary>
    /// reward_Exp keeps its capital E in the contract name; that name appears only in schema or
    /// text forms, because the binary encoding uses number 4.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"reward_Exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint reward_Exp
    {
      get { return _reward_Exp; }
      set { _reward_Exp = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"reward_friend_point", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint reward_friend_point
    {
      get { return _reward_friend_point; }
      set { _reward_friend_point = value; }
    }
    [global::ProtoBuf.ProtoMember(6, Name=@"reward_prop", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<protos.game_protobuf.Reward_prop> reward_prop
    {
      get { return _reward_prop; }
    }

    /// <summary>
    /// ordertime is field 7 with tag byte 0x38; it is required, so 0 is still written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"ordertime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint ordertime
    {
      get { return _ordertime; }
      set { _ordertime = value; }
    }
    #region IExtensible
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      => pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    #endregion
  }

  /// <summary>
  /// Wraps a single required uint as a message so that it can repeat as
  /// Advanced_order_data.correspond_gold. cor_gold = 0 still encodes as 0x08 0x00, and inside the
  /// parent each entry costs tag 0x22, length 0x02 and those two bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Correspond_gold")]
  public class Correspond_gold : pb::IExtensible
  {
    private uint _cor_gold;
    private pb::IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"cor_gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint cor_gold
    {
      get { return _cor_gold; }
      set { _cor_gold = value; }
    }
    #region IExtensible
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      => pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    #endregion
  }

  /// <summary>
  /// Repeats in the parent at field 5, tag 0x2A. cor_exp = 200 encodes as 0x08 0xC8 0x01, so each
  /// entry costs 0x2A 0x03 plus those three bytes, five in all.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Correspond_exp")]
  public class Correspond_exp : pb::IExtensible
  {
    private uint _cor_exp;
    private pb::IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"cor_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint cor_exp
    {
      get { return _cor_exp; }
      set { _cor_exp = value; }
    }
    #region IExtensible
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      => pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    #endregion
  }

  /// <summary>
  /// Repeats in the parent under the member named friend_point at field 6, tag 0x32. Its layout
  /// matches Correspond_gold and Correspond_exp, but the three stay separate by field number in the
  /// parent.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Correspond_friend_point")]
  public class Correspond_friend_point : pb::IExtensible
  {
    private uint _cor_friend_point;
    private pb::IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"cor_friend_point", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint cor_friend_point
    {
      get { return _cor_friend_point; }
      set { _cor_friend_point = value; }
    }
    #region IExtensible
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      => pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    #endregion
  }

  /// <summary>
  /// The wrapper for Advanced_order_data rows at field 1; an empty list encodes to nothing.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Advanced_order_info")]
  public class Advanced_order_info : pb::IExtensible
  {
    private readonly global::System.Collections.Generic.List<protos.game_protobuf.Advanced_order_data> _advanced_order = new global::System.Collections.Generic.List<protos.game_protobuf.Advanced_order_data>();
    private pb::IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, Name=@"advanced_order", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<protos.game_protobuf.Advanced_order_data> advanced_order
    {
      get { return _advanced_order; }
    }
    #region IExtensible
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      => pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    #endregion
  }

  /// <summary>
  /// The largest row, with five repeated lists (3, 4, 5, 6, 10) and five required scalars (1, 2, 7,
  /// 8, 9). Every number here is at most 15, so each tag fits in one byte; a new member numbered 16
  /// or higher would need a two-byte tag.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Advanced_order_data")]
  public class Advanced_order_data : pb::IExtensible
  {
    /// <summary>
    /// Each of these five lists starts empty and can only be filled in place, so merging the same
    /// bytes twice into one instance doubles every list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<protos.game_protobuf.Order_need> _order_need = new global::System.Collections.Generic.List<protos.game_protobuf.Order_need>();
    private readonly global::System.Collections.Generic.List<protos.game_protobuf.Correspond_gold> _correspond_gold = new global::System.Collections.Generic.List<protos.game_protobuf.Correspond_gold>();
    private readonly global::System.Collections.Generic.List<protos.game_protobuf.Correspond_exp> _correspond_exp = new global::System.Collections.Generic.List<protos.game_protobuf.Correspond_exp>();
    private readonly global::System.Collections.Generic.List<protos.game_protobuf.Correspond_friend_point> _friend_point = new global::System.Collections.Generic.List<protos.game_protobuf.Correspond_friend_point>();
    private readonly global::System.Collections.Generic.List<protos.game_protobuf.Reward_prop> _reward_prop = new global::System.Collections.Generic.List<protos.game_protobuf.Reward_prop>();
    private uint _id;
    private uint _level;
    private uint _time;
    private uint _reward_gold;
    private uint _reward_diamond;
    private pb::IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint id
    {
      get { return _id; }
      set { _id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint level
    {
      get { return _level; }
      set { _level = value; }
    }
    [global::ProtoBuf.ProtoMember(3, Name=@"order_need", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<protos.game_protobuf.Order_need> order_need
    {
      get { return _order_need; }
    }

    [global::ProtoBuf.ProtoMember(4, Name=@"correspond_gold", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<protos.game_protobuf.Correspond_gold> correspond_gold
    {
      get { return _correspond_gold; }
    }

    [global::ProtoBuf.ProtoMember(5, Name=@"correspond_exp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<protos.game_protobuf.Correspond_exp> correspond_exp
    {
      get { return _correspond_exp; }
    }

    /// <summary>
    /// The property is friend_point while its element type is Correspond_friend_point. The contract
    /// name is "friend_point", and encoding uses number 6.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, Name=@"friend_point", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<protos.game_protobuf.Correspond_friend_point> friend_point
    {
      get { return _friend_point; }
    }

    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint time
    {
      get { return _time; }
      set { _time = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"reward_gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint reward_gold
    {
      get { return _reward_gold; }
      set { _reward_gold = value; }
    }
    /// <summary>
    /// reward_diamond is field 9, tag byte 0x48, and is written even when it is 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"reward_diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint reward_diamond
    {
      get { return _reward_diamond; }
      set { _reward_diamond = value; }
    }
    /// <summary>
    /// reward_prop is numbered 10 although it is declared last; the numbers, not the declaration
    /// order, set the identity, so 10 must stay unique within this class.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, Name=@"reward_prop", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<protos.game_protobuf.Reward_prop> reward_prop
    {
      get { return _reward_prop; }
    }

    #region IExtensible
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      => pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    #endregion
  }

  /// <summary>
  /// The wrapper for Black_order_data rows at field 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Black_order_info")]
  public class Black_order_info : pb::IExtensible
  {
    private readonly global::System.Collections.Generic.List<protos.game_protobuf.Black_order_data> _black_order = new global::System.Collections.Generic.List<protos.game_protobuf.Black_order_data>();
    private pb::IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, Name=@"black_order", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<protos.game_protobuf.Black_order_data> black_order
    {
      get { return _black_order; }
    }
    #region IExtensible
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      => pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    #endregion
  }

  /// <summary>
  /// The smallest order row: only id and level are scalars, and both lists may be empty. A row with
  /// id = 1, level = 1 and no needs or rewards encodes to four bytes, 0x08 0x01 0x10 0x01.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Black_order_data")]
  public class Black_order_data : pb::IExtensible
  {
    private readonly global::System.Collections.Generic.List<protos.game_protobuf.Order_need> _order_need = new global::System.Collections.Generic.List<protos.game_protobuf.Order_need>();
    private readonly global::System.Collections.Generic.List<protos.game_protobuf.Reward_prop> _reward_prop = new global::System.Collections.Generic.List<protos.game_protobuf.Reward_prop>();
    private uint _id;
    private uint _level;
    private pb::IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint id
    {
      get { return _id; }
      set { _id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint level
    {
      get { return _level; }
      set { _level = value; }
    }
    [global::ProtoBuf.ProtoMember(3, Name=@"order_need", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<protos.game_protobuf.Order_need> order_need
    {
      get { return _order_need; }
    }

    [global::ProtoBuf.ProtoMember(4, Name=@"reward_prop", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<protos.game_protobuf.Reward_prop> reward_prop
    {
      get { return _reward_prop; }
    }
    #region IExtensible
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      => pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    #endregion
  }

  /// <summary>
  /// A pair of required uints that Recharge_data embeds once, at field 4.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Recharge_items")]
  public class Recharge_items : pb::IExtensible
  {
    private uint _items_id;
    private uint _items_num;
    private pb::IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"items_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint items_id
    {
      get { return _items_id; }
      set { _items_id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"items_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint items_num
    {
      get { return _items_num; }
      set { _items_num = value; }
    }
    #region IExtensible
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      => pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    #endregion
  }

  /// <summary>
  /// Unlike the order rows, items here is a single embedded Recharge_items rather than a list.
  /// Under protobuf rules, a second occurrence of field 4 on input is merged into the same child,
  /// so later scalars overwrite earlier ones.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Recharge_data")]
  public class Recharge_data : pb::IExtensible
  {
    private uint _id;
    private uint _money;
    private uint _place;
    /// <summary>
    /// _items starts null, so code that reads items from a fresh instance must handle null.
    /// </summary>
    private protos.game_protobuf.Recharge_items _items = default(protos.game_protobuf.Recharge_items);
    private uint _max_up;
    private pb::IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// money, place and max_up are required uint varints at 2, 3 and 5, so each one is written even
    /// at 0, for example 0x10 0x00 for money.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint money
    {
      get { return _money; }
      set { _money = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"place", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint place
    {
      get { return _place; }
      set { _place = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public protos.game_protobuf.Recharge_items items
    {
      get { return _items; }
      set { _items = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"max_up", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint max_up
    {
      get { return _max_up; }
      set { _max_up = value; }
    }
    #region IExtensible
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      => pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    #endregion
  }

  /// <summary>
  /// The wrapper for Recharge_data rows at field 1, with the same append-on-decode list behaviour
  /// as the other wrappers.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Recharge_info")]
  public class Recharge_info : pb::IExtensible
  {
    private readonly global::System.Collections.Generic.List<protos.game_protobuf.Recharge_data> _recharge_data = new global::System.Collections.Generic.List<protos.game_protobuf.Recharge_data>();
    private pb::IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, Name=@"recharge_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<protos.game_protobuf.Recharge_data> recharge_data
    {
      get { return _recharge_data; }
    }
    #region IExtensible
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      => pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    #endregion
  }

  /// <summary>
  /// Has the same shape as Recharge_items and Reward_prop, required uint varints at fields 1 and 2,
  /// so bytes written from one decode cleanly as another. They remain separate types, and changing
  /// one's numbers would break that overlap.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Npc_reward_items")]
  public class Npc_reward_items : pb::IExtensible
  {
    private uint _items_id;
    private uint _items_num;
    private pb::IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"items_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint items_id
    {
      get { return _items_id; }
      set { _items_id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"items_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint items_num
    {
      get { return _items_num; }
      set { _items_num = value; }
    }
    #region IExtensible
    /// <summary>
    /// The same extension holder as the other messages; it keeps any field other than 1 and 2 for
    /// re-encoding.
    /// </summary>
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      => pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    #endregion
  }

}
