/*
 * Declares protobuf-net message contracts for a buff record, an action ticket and a daily reward
 * table built from per-day item entries. Each class only holds data: properties wrap private
 * fields, and the ProtoMember tag numbers, not the C# property names, decide how fields map on the
 * wire. Renaming a property is harmless, but changing a tag number breaks exchange with any peer
 * that uses the old numbers. Dailyreward_info nests Dailyreward_items_info entries as a repeated
 * field. Each class keeps fields it does not recognise in its extension object, so decoding and
 * then re-encoding a message does not drop them.
 */
namespace QUABEVEX {

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Operahouse_info")]
  public class Operahouse_info : global::ProtoBuf.IExtensible
  {
    public Operahouse_info() {}
    
    private OPERAHOUSE_TYPE _buff_type;
    /// <summary>
    /// IsRequired = true makes protobuf-net write this field even when it holds the zero value, so
    /// buff_type, buff_time and overtime appear in every encoded Operahouse_info.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"buff_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public OPERAHOUSE_TYPE buff_type
    {
      get { return _buff_type; }
      set { _buff_type = value; }
    }

    private ulong _buff_time;
    /// <summary>
    /// TwosComplement on an unsigned value is a plain varint: buff_time = 300 is written as key
    /// byte 0x10 (tag 2, wire type 0) followed by 0xAC 0x02.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"buff_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong buff_time
    {
      get { return _buff_time; }
      set { _buff_time = value; }
    }

    private ulong _overtime;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"overtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong overtime
    {
      get { return _overtime; }
      set { _overtime = value; }
    }

    /// <summary>
    /// Holds fields read from the wire whose tags no property claims. Extensible.GetExtensionObject
    /// creates it lazily, and only when createIfMissing is true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Operahouse_action_ticket")]
  public class Operahouse_action_ticket : global::ProtoBuf.IExtensible
  {
    public Operahouse_action_ticket() {}
    
    private OPERAHOUSE_TYPE _buff_type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"buff_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public OPERAHOUSE_TYPE buff_type
    {
      get { return _buff_type; }
      set { _buff_type = value; }
    }

    private ulong _buff_time;
    /// <summary>
    /// Optional with a zero DefaultValue: protobuf-net omits buff_time when it is 0, and a message
    /// without it decodes to 0. A sent 0 and an absent field therefore cannot be told apart, and
    /// chests_number follows the same rule.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"buff_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong buff_time
    {
      get { return _buff_time; }
      set { _buff_time = value; }
    }

    private uint _chests_number;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"chests_number", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint chests_number
    {
      get { return _chests_number; }
      set { _chests_number = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Dailyreward_items_info")]
  public class Dailyreward_items_info : global::ProtoBuf.IExtensible
  {
    public Dailyreward_items_info() {}
    
    private uint _reward_day;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"reward_day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint reward_day
    {
      get { return _reward_day; }
      set { _reward_day = value; }
    }

    private uint _reward_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"reward_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint reward_id
    {
      get { return _reward_id; }
      set { _reward_id = value; }
    }

    private uint _reward_count;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"reward_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint reward_count
    {
      get { return _reward_count; }
      set { _reward_count = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Dailyreward_info")]
  public class Dailyreward_info : global::ProtoBuf.IExtensible
  {
    public Dailyreward_info() {}
    
    /// <summary>
    /// Get-only list: the deserializer adds decoded entries to this existing instance in wire
    /// order. Deserializing or merging into an object that already holds entries appends to them
    /// rather than replacing them, and an empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Dailyreward_items_info> _dailyreward_items_list = new global::System.Collections.Generic.List<Dailyreward_items_info>();
    [global::ProtoBuf.ProtoMember(1, Name=@"dailyreward_items_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Dailyreward_items_info> dailyreward_items_list
    {
      get { return _dailyreward_items_list; }
    }

    private uint _current_day;
    /// <summary>
    /// current_day is required and always written, even as 0. The list before it, by contrast, puts
    /// nothing on the wire when it is empty.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"current_day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint current_day
    {
      get { return _current_day; }
      set { _current_day = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
