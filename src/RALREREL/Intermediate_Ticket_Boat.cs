/*
 * Defines protobuf-net messages for intermediate ticket boats. Intermediate_Ticket_Boat holds the
 * state of one boat: its index and status, two Ticket_Box lists for current and next tickets, a
 * time, help and double-reward flags with their indexes, a fill count, and current and next
 * levels. Intermediate_Ticket_Request addresses a boat and a box by index, with a request type and
 * a diamond flag. Intermediate_Ticket_Response returns a status with an optional
 * Intermediate_Ticket_Boat. Tags identify fields on the wire, and values equal to their
 * DefaultValue are left out when writing.
 */
namespace RALREREL
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Intermediate_Ticket_Boat")]
  public partial class Intermediate_Ticket_Boat : global::ProtoBuf.IExtensible
  {
    public Intermediate_Ticket_Boat() {}
    
    /// <summary>
    /// Zero is both the initial and the skipped value of boat_index.
    /// </summary>
    private uint _boat_index;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"boat_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint boat_index
    {
      get { return _boat_index; }
      set { _boat_index = value; }
    }
    /// <summary>
    /// An absent tag 2 decodes as INTERMEDIATE_TICKET_STATUS_REBACK, because that value is both the
    /// initializer and the one skipped on write. A boat in that status therefore writes no status
    /// at all.
    /// </summary>
    private INTERMEDIATE_TICKET_STATUS _status = INTERMEDIATE_TICKET_STATUS.INTERMEDIATE_TICKET_STATUS_REBACK;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(INTERMEDIATE_TICKET_STATUS.INTERMEDIATE_TICKET_STATUS_REBACK)]
    public INTERMEDIATE_TICKET_STATUS status
    {
      get { return _status; }
      set { _status = value; }
    }
    /// <summary>
    /// current_ticket and next_ticket are separate getter-only repeated fields. Decoding appends
    /// Ticket_Box items to each, so decoding twice into one instance builds up both payloads.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Ticket_Box> _current_ticket = new global::System.Collections.Generic.List<Ticket_Box>();
    [global::ProtoBuf.ProtoMember(3, Name=@"current_ticket", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Ticket_Box> current_ticket
    {
      get { return _current_ticket; }
    }
  
    private readonly global::System.Collections.Generic.List<Ticket_Box> _next_ticket = new global::System.Collections.Generic.List<Ticket_Box>();
    [global::ProtoBuf.ProtoMember(4, Name=@"next_ticket", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Ticket_Box> next_ticket
    {
      get { return _next_ticket; }
    }
  
    /// <summary>
    /// A ulong varint skipped when zero, so a receiver sees 0 and an unset time the same way.
    /// </summary>
    private ulong _time;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong time
    {
      get { return _time; }
      set { _time = value; }
    }
    /// <summary>
    /// request_help and help_index are encoded separately, so help_index is still sent when nonzero
    /// even if request_help is false.
    /// </summary>
    private bool _request_help;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"request_help", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(false)]
    public bool request_help
    {
      get { return _request_help; }
      set { _request_help = value; }
    }
    private uint _help_index;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"help_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint help_index
    {
      get { return _help_index; }
      set { _help_index = value; }
    }
    /// <summary>
    /// Same pairing as request_help: double_reward and double_reward_index are written
    /// independently of each other.
    /// </summary>
    private bool _double_reward;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"double_reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(false)]
    public bool double_reward
    {
      get { return _double_reward; }
      set { _double_reward = value; }
    }
    private uint _double_reward_index;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"double_reward_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint double_reward_index
    {
      get { return _double_reward_index; }
      set { _double_reward_index = value; }
    }
    /// <summary>
    /// fill_count is a plain counter, omitted when zero.
    /// </summary>
    private uint _fill_count;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"fill_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint fill_count
    {
      get { return _fill_count; }
      set { _fill_count = value; }
    }
    /// <summary>
    /// current_level and next_level are independent varints; this class does not derive one from
    /// the other.
    /// </summary>
    private uint _current_level;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"current_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint current_level
    {
      get { return _current_level; }
      set { _current_level = value; }
    }
    private uint _next_level;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"next_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint next_level
    {
      get { return _next_level; }
      set { _next_level = value; }
    }
    /// <summary>
    /// A buffer for undeclared tags, created on demand when createIfMissing is true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Intermediate_Ticket_Request")]
  public partial class Intermediate_Ticket_Request : global::ProtoBuf.IExtensible
  {
    public Intermediate_Ticket_Request() {}
    
    /// <summary>
    /// Zero is the skipped default, so index 0 and an unset index encode the same way.
    /// </summary>
    private uint _boat_index;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"boat_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint boat_index
    {
      get { return _boat_index; }
      set { _boat_index = value; }
    }
    /// <summary>
    /// An absent tag 2 reads as INTERMEDIATE_REQUEST_TYPE_NULL.
    /// </summary>
    private INTERMEDIATE_TICKET_REQUEST_TYPE _type = INTERMEDIATE_TICKET_REQUEST_TYPE.INTERMEDIATE_REQUEST_TYPE_NULL;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(INTERMEDIATE_TICKET_REQUEST_TYPE.INTERMEDIATE_REQUEST_TYPE_NULL)]
    public INTERMEDIATE_TICKET_REQUEST_TYPE type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// Also skipped when zero.
    /// </summary>
    private uint _box_index;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"box_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint box_index
    {
      get { return _box_index; }
      set { _box_index = value; }
    }
    /// <summary>
    /// Sent only when true.
    /// </summary>
    private bool _use_diamond;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"use_diamond", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(false)]
    public bool use_diamond
    {
      get { return _use_diamond; }
      set { _use_diamond = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Intermediate_Ticket_Response")]
  public partial class Intermediate_Ticket_Response : global::ProtoBuf.IExtensible
  {
    public Intermediate_Ticket_Response() {}
    
    /// <summary>
    /// Success is both the starting and the skipped value, so a response with no tag 1 decodes as
    /// INTERMEDIATE_SERVER_RESPONSE_SUCCESS.
    /// </summary>
    private INTERMEDIATE_RESPONSE_STATUS _status = INTERMEDIATE_RESPONSE_STATUS.INTERMEDIATE_SERVER_RESPONSE_SUCCESS;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(INTERMEDIATE_RESPONSE_STATUS.INTERMEDIATE_SERVER_RESPONSE_SUCCESS)]
    public INTERMEDIATE_RESPONSE_STATUS status
    {
      get { return _status; }
      set { _status = value; }
    }
    /// <summary>
    /// Carried under tag 5, while this class leaves tags 2 to 4 unused, so any such tags received
    /// end up in extensionObject. A null ticket means no boat was sent.
    /// </summary>
    private Intermediate_Ticket_Boat _ticket;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"ticket", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Intermediate_Ticket_Boat ticket
    {
      get { return _ticket; }
      set { _ticket = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
