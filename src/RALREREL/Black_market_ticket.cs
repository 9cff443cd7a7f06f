/*
 * Defines protobuf-net messages for black market tickets: a ticket record, a wrapper holding a
 * list of tickets, a client request and a server response. The response can carry the whole list
 * through Black_market_ticket_info, a single Black_market_ticket, or both. The request's
 * market_type and only_id fields use the same types as those on the ticket. Each property maps to
 * a fixed tag number, a value equal to its DefaultValue attribute is not written, and an absent
 * tag leaves the field as the constructor set it.
 */
namespace RALREREL
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Black_market_ticket")]
  public partial class Black_market_ticket : global::ProtoBuf.IExtensible
  {
    public Black_market_ticket() {}
    
    /// <summary>
    /// This field has no initializer, so a new ticket holds the enum's zero member. The
    /// DefaultValue attribute only decides which value is left off the wire, and an absent tag 1
    /// leaves whatever the constructor gave.
    /// </summary>
    private BLACK_MARKET_TYPE _market_type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"market_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(BLACK_MARKET_TYPE.BLACK_MARKET_DEFAULT)]
    public BLACK_MARKET_TYPE market_type
    {
      get { return _market_type; }
      set { _market_type = value; }
    }
    /// <summary>
    /// Zero is both the starting value and the skipped default, so an only_id of 0 is not written.
    /// </summary>
    private uint _only_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"only_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint only_id
    {
      get { return _only_id; }
      set { _only_id = value; }
    }
    /// <summary>
    /// The four ulong time fields are each written as a varint and skipped when zero, so a ticket
    /// with none of them set encodes no time data at all.
    /// </summary>
    private ulong _limited_need_time;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"limited_need_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong limited_need_time
    {
      get { return _limited_need_time; }
      set { _limited_need_time = value; }
    }
    private ulong _limited_finish_time;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"limited_finish_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong limited_finish_time
    {
      get { return _limited_finish_time; }
      set { _limited_finish_time = value; }
    }
    private ulong _normal_del_time;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"normal_del_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong normal_del_time
    {
      get { return _normal_del_time; }
      set { _normal_del_time = value; }
    }
    private ulong _normal_create_time;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"normal_create_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong normal_create_time
    {
      get { return _normal_create_time; }
      set { _normal_create_time = value; }
    }
    /// <summary>
    /// This nested message is null by default and then not written. When present, it is encoded as
    /// a length-prefixed sub-message under tag 7.
    /// </summary>
    private Need_item _need_item;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"need_item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Need_item need_item
    {
      get { return _need_item; }
      set { _need_item = value; }
    }
    /// <summary>
    /// As with need_item, a null reward_item means tag 8 is absent from the encoding.
    /// </summary>
    private Reward_item _reward_item;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"reward_item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Reward_item reward_item
    {
      get { return _reward_item; }
      set { _reward_item = value; }
    }
    /// <summary>
    /// Follows the same pattern as market_type: it starts at the enum's zero member, while
    /// BLACK_STATUS_DEFAULT is the value skipped on write.
    /// </summary>
    private BLACK_MARKET_STATUS _status;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(BLACK_MARKET_STATUS.BLACK_STATUS_DEFAULT)]
    public BLACK_MARKET_STATUS status
    {
      get { return _status; }
      set { _status = value; }
    }
    /// <summary>
    /// Stores fields with tags this ticket does not declare, so they are carried through when the
    /// ticket is re-encoded.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Black_market_ticket_info")]
  public partial class Black_market_ticket_info : global::ProtoBuf.IExtensible
  {
    public Black_market_ticket_info() {}
    
    /// <summary>
    /// In this getter-only repeated field, decoding appends each length-prefixed
    /// Black_market_ticket to the existing list. Decoding into a fresh instance keeps old and new
    /// tickets from mixing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Black_market_ticket> _black_market = new global::System.Collections.Generic.List<Black_market_ticket>();
    [global::ProtoBuf.ProtoMember(1, Name=@"black_market", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Black_market_ticket> black_market
    {
      get { return _black_market; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Black_ticket_request")]
  public partial class Black_ticket_request : global::ProtoBuf.IExtensible
  {
    public Black_ticket_request() {}
    
    /// <summary>
    /// Starts at the enum's zero member and is omitted when equal to BLACK_TICKET_REQUEST_DEFAULT.
    /// </summary>
    private BLACK_TICKET_REQUEST_TYPE _act_type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"act_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(BLACK_TICKET_REQUEST_TYPE.BLACK_TICKET_REQUEST_DEFAULT)]
    public BLACK_TICKET_REQUEST_TYPE act_type
    {
      get { return _act_type; }
      set { _act_type = value; }
    }
    private BLACK_MARKET_TYPE _market_type;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"market_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(BLACK_MARKET_TYPE.BLACK_MARKET_DEFAULT)]
    public BLACK_MARKET_TYPE market_type
    {
      get { return _market_type; }
      set { _market_type = value; }
    }
    /// <summary>
    /// Left out when false, so a receiver sees false whenever tag 3 is absent.
    /// </summary>
    private bool _use_diamond;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"use_diamond", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(false)]
    public bool use_diamond
    {
      get { return _use_diamond; }
      set { _use_diamond = value; }
    }
    /// <summary>
    /// Zero is the skipped default, so an only_id of 0 cannot be told apart on the wire from no
    /// only_id.
    /// </summary>
    private uint _only_id;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"only_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint only_id
    {
      get { return _only_id; }
      set { _only_id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Black_tikcet_response")]
  public partial class Black_tikcet_response : global::ProtoBuf.IExtensible
  {
    public Black_tikcet_response() {}
    
    /// <summary>
    /// Like the other enum fields here, this one has no initializer; BLACK_SERVER_REPONSE_DEFAULT
    /// is only the value skipped when writing.
    /// </summary>
    private BLACK_RESPONSE_STATUS _status;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(BLACK_RESPONSE_STATUS.BLACK_SERVER_REPONSE_DEFAULT)]
    public BLACK_RESPONSE_STATUS status
    {
      get { return _status; }
      set { _status = value; }
    }
    /// <summary>
    /// Tags 2 and 3 are independent optional sub-messages, not a choice between them. Either, both
    /// or neither may be set, and any null one is simply not written.
    /// </summary>
    private Black_market_ticket_info _black_market_list;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"black_market_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Black_market_ticket_info black_market_list
    {
      get { return _black_market_list; }
      set { _black_market_list = value; }
    }
    private Black_market_ticket _black_market;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"black_market", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Black_market_ticket black_market
    {
      get { return _black_market; }
      set { _black_market = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
