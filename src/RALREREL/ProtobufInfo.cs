/*
 * Declares protobuf-net message contracts for leaderboard requests and responses, and for the
 * Advanced_* plane types and Primary_Ticket_Plaza. A Clinet_Request_Leaderboards asks by type. The
 * Server_Response_LeadersBoards answer carries a status and a single Leaderboards_Info, an
 * All_Leaderboards holding three such boards, or both. Each board is built from
 * Single_Leaderboards_Info entries plus a rank. Client_Request_Act_Plane sends an action with an
 * index, and Server_Response_Act_Plane can return an Advanced_Box, a whole Advanced_Ticket_Plane
 * and a time. Every scalar field is optional with a declared default, so values equal to their
 * default are left off the wire, and absent nested messages decode as null.
 */
namespace RALREREL {

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Clinet_Request_Leaderboards")]
  public class Clinet_Request_Leaderboards : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net creates instances through this parameterless constructor, and the field
    /// initializers run as part of it. Any field missing from the payload therefore keeps its
    /// initial value.
    /// </summary>
    public Clinet_Request_Leaderboards() {}
    
    /// <summary>
    /// The initializer and the DefaultValue attribute must name the same value. protobuf-net skips
    /// writing a value equal to the attribute default, and on decode an absent field keeps the
    /// initializer value. A request whose type is GET_LEADERBOARDS_TYPE_NIL encodes to zero bytes
    /// and reads back as GET_LEADERBOARDS_TYPE_NIL.
    /// </summary>
    private GET_LEADERBOARDS_TYPE _type = GET_LEADERBOARDS_TYPE.GET_LEADERBOARDS_TYPE_NIL;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(GET_LEADERBOARDS_TYPE.GET_LEADERBOARDS_TYPE_NIL)]
    public GET_LEADERBOARDS_TYPE type
    {
      get { return _type; }
      set { _type = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The two payload fields are independent and nothing in this class makes them exclusive, so
  /// either, both or neither may arrive.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Server_Response_LeadersBoards")]
  public class Server_Response_LeadersBoards : global::ProtoBuf.IExtensible
  {
    public Server_Response_LeadersBoards() {}
    
    /// <summary>
    /// An absent status decodes as SERVER_RESPONSE_LEADBOARDS_STATUS_SUCCESS, and a status equal to
    /// it is never written. An empty payload therefore reads as a successful response with both
    /// response_list and all_list null, so a success check alone does not prove that any board data
    /// is present.
    /// </summary>
    private SERVER_RESPONSE_LEADBOARDS_STATUS _status = SERVER_RESPONSE_LEADBOARDS_STATUS.SERVER_RESPONSE_LEADBOARDS_STATUS_SUCCESS;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(SERVER_RESPONSE_LEADBOARDS_STATUS.SERVER_RESPONSE_LEADBOARDS_STATUS_SUCCESS)]
    public SERVER_RESPONSE_LEADBOARDS_STATUS status
    {
      get { return _status; }
      set { _status = value; }
    }

    /// <summary>
    /// Nested message, written under tag 2 as a length-delimited field (key byte 0x12) only when it
    /// is non-null. When absent it stays null, so readers must null-check it before reaching
    /// top_10_list, rank, before or after.
    /// </summary>
    private Leaderboards_Info _response_list = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"response_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Leaderboards_Info response_list
    {
      get { return _response_list; }
      set { _response_list = value; }
    }

    /// <summary>
    /// Same null rule as response_list: when tag 3 is absent, all_list stays null.
    /// </summary>
    private All_Leaderboards _all_list = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"all_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public All_Leaderboards all_list
    {
      get { return _all_list; }
      set { _all_list = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// One board entry. Every field is optional, so an entry with user_id 0, score 0, empty name and
  /// url, and icon_index 0 encodes to no bytes at all and decodes back to those same values.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Single_Leaderboards_Info")]
  public class Single_Leaderboards_Info : global::ProtoBuf.IExtensible
  {
    public Single_Leaderboards_Info() {}
    
    private uint _user_id = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint user_id
    {
      get { return _user_id; }
      set { _user_id = value; }
    }

    private uint _score = default(uint);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint score
    {
      get { return _score; }
      set { _score = value; }
    }

    /// <summary>
    /// Strings are length-delimited UTF-8: name = "abc" is written as 0x1A 0x03 followed by the
    /// three bytes. An empty name matches the "" default and is omitted.
    /// </summary>
    private string _name = string.Empty;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }

    /// <summary>
    /// Starts as string.Empty rather than null, so a decoded entry that carried no url returns an
    /// empty string.
    /// </summary>
    private string _url = string.Empty;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"url", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string url
    {
      get { return _url; }
      set { _url = value; }
    }

    private uint _icon_index = default(uint);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"icon_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint icon_index
    {
      get { return _icon_index; }
      set { _icon_index = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Wraps a single repeated field of Single_Leaderboards_Info. Nothing in this class limits how
  /// many entries the list holds, so the count on the wire is whatever the sender put there.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Top10_Leaderboards_Info")]
  public class Top10_Leaderboards_Info : global::ProtoBuf.IExtensible
  {
    public Top10_Leaderboards_Info() {}
    
    /// <summary>
    /// Each entry is written as its own tag-1 length-delimited record in list order, and decoding
    /// appends them in that same order, so the order the sender chose is kept. Decoding into an
    /// instance whose list already holds entries adds to them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Single_Leaderboards_Info> _list = new global::System.Collections.Generic.List<Single_Leaderboards_Info>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Single_Leaderboards_Info> list
    {
      get { return _list; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Combines an optional top_10_list, a rank and two repeated lists of entries. top_10_list stays
  /// null when tag 1 is absent.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Leaderboards_Info")]
  public class Leaderboards_Info : global::ProtoBuf.IExtensible
  {
    public Leaderboards_Info() {}
    
    private Top10_Leaderboards_Info _top_10_list = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"top_10_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Top10_Leaderboards_Info top_10_list
    {
      get { return _top_10_list; }
      set { _top_10_list = value; }
    }

    /// <summary>
    /// rank has 0 as its default, so a rank of 0 is never written and a message with no rank also
    /// reads as 0.
    /// </summary>
    private uint _rank = default(uint);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint rank
    {
      get { return _rank; }
      set { _rank = value; }
    }
    /// <summary>
    /// before and after are separate repeated fields under tags 3 and 4. Entries keep their wire
    /// order within each list, and an empty list sends nothing, so an absent list and an empty one
    /// decode the same way.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Single_Leaderboards_Info> _before = new global::System.Collections.Generic.List<Single_Leaderboards_Info>();
    [global::ProtoBuf.ProtoMember(3, Name=@"before", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Single_Leaderboards_Info> before
    {
      get { return _before; }
    }

    private readonly global::System.Collections.Generic.List<Single_Leaderboards_Info> _after = new global::System.Collections.Generic.List<Single_Leaderboards_Info>();
    [global::ProtoBuf.ProtoMember(4, Name=@"after", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Single_Leaderboards_Info> after
    {
      get { return _after; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Holds three independent Leaderboards_Info boards under tags 1 to 3. Each stays null when its
  /// field is absent, so a reader must test each one separately.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"All_Leaderboards")]
  public class All_Leaderboards : global::ProtoBuf.IExtensible
  {
    public All_Leaderboards() {}
    
    private Leaderboards_Info _task_score = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"task_score", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Leaderboards_Info task_score
    {
      get { return _task_score; }
      set { _task_score = value; }
    }

    private Leaderboards_Info _flourish = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"flourish", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Leaderboards_Info flourish
    {
      get { return _flourish; }
      set { _flourish = value; }
    }

    private Leaderboards_Info _thumbs_up = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"thumbs_up", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Leaderboards_Info thumbs_up
    {
      get { return _thumbs_up; }
      set { _thumbs_up = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Describes a plane as a list of Advanced_Box slots, a status, two counters, three ulong time
  /// values, an extend flag and a list of Advanced_Reward items. Server_Response_Act_Plane can
  /// carry a whole instance in its plane field.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Advanced_Ticket_Plane")]
  public class Advanced_Ticket_Plane : global::ProtoBuf.IExtensible
  {
    public Advanced_Ticket_Plane() {}
    
    /// <summary>
    /// Boxes are appended to this get-only list in wire order during decode. Decoding into an
    /// instance that already holds boxes adds to them rather than replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Advanced_Box> _box_list = new global::System.Collections.Generic.List<Advanced_Box>();
    [global::ProtoBuf.ProtoMember(1, Name=@"box_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Advanced_Box> box_list
    {
      get { return _box_list; }
    }

    /// <summary>
    /// An absent status reads as ADVANCED_TICKET_STATUS_DEFAULT, and that value is never written,
    /// so initializer and attribute must stay identical.
    /// </summary>
    private ADVANCED_TICKET_STATUS _status = ADVANCED_TICKET_STATUS.ADVANCED_TICKET_STATUS_DEFAULT;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(ADVANCED_TICKET_STATUS.ADVANCED_TICKET_STATUS_DEFAULT)]
    public ADVANCED_TICKET_STATUS status
    {
      get { return _status; }
      set { _status = value; }
    }

    private uint _help_count = default(uint);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"help_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint help_count
    {
      get { return _help_count; }
      set { _help_count = value; }
    }

    /// <summary>
    /// The three times are ulong varints under tags 4 to 6, and the code fixes no unit for them.
    /// Each 0 is omitted, so a time of 0 and a missing time are the same after decode.
    /// </summary>
    private ulong _fly_back_time = default(ulong);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"fly_back_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong fly_back_time
    {
      get { return _fly_back_time; }
      set { _fly_back_time = value; }
    }

    private ulong _take_off_time = default(ulong);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"take_off_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong take_off_time
    {
      get { return _take_off_time; }
      set { _take_off_time = value; }
    }

    private ulong _wait_time = default(ulong);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"wait_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong wait_time
    {
      get { return _wait_time; }
      set { _wait_time = value; }
    }

    /// <summary>
    /// Stored as its own field rather than computed from box_list. Nothing in this class keeps it
    /// in step with the fill_flag values of the boxes.
    /// </summary>
    private uint _box_filled_count = default(uint);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"box_filled_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint box_filled_count
    {
      get { return _box_filled_count; }
      set { _box_filled_count = value; }
    }

    /// <summary>
    /// Bools use DataFormat.Default, which protobuf-net writes as a varint 0 or 1. With the false
    /// default only true is sent, as key byte 0x40 then 0x01.
    /// </summary>
    private bool _extend_time_flag = default(bool);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"extend_time_flag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool extend_time_flag
    {
      get { return _extend_time_flag; }
      set { _extend_time_flag = value; }
    }
    /// <summary>
    /// Repeated field under tag 9. Like box_list, it is get-only and filled by appending during
    /// decode.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Advanced_Reward> _reward_items = new global::System.Collections.Generic.List<Advanced_Reward>();
    [global::ProtoBuf.ProtoMember(9, Name=@"reward_items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Advanced_Reward> reward_items
    {
      get { return _reward_items; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// A reward id and count pair, each omitted at 0: reward_id 5 with count 0 encodes only as 0x08
  /// 0x05.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Advanced_Reward")]
  public class Advanced_Reward : global::ProtoBuf.IExtensible
  {
    public Advanced_Reward() {}
    
    private uint _reward_id = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"reward_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint reward_id
    {
      get { return _reward_id; }
      set { _reward_id = value; }
    }

    private uint _reward_count = default(uint);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"reward_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint reward_count
    {
      get { return _reward_count; }
      set { _reward_count = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// One slot on a plane: need_id and need_count, three reward values, four helper_* fields and
  /// three state flags, all optional and twelve fields in total. A freshly constructed box encodes
  /// to zero bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Advanced_Box")]
  public class Advanced_Box : global::ProtoBuf.IExtensible
  {
    public Advanced_Box() {}
    
    private uint _need_id = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"need_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint need_id
    {
      get { return _need_id; }
      set { _need_id = value; }
    }

    private uint _need_count = default(uint);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"need_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint need_count
    {
      get { return _need_count; }
      set { _need_count = value; }
    }

    private uint _reward_money = default(uint);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"reward_money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint reward_money
    {
      get { return _reward_money; }
      set { _reward_money = value; }
    }

    private uint _reward_exp = default(uint);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"reward_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint reward_exp
    {
      get { return _reward_exp; }
      set { _reward_exp = value; }
    }

    private uint _reward_friend_point = default(uint);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"reward_friend_point", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint reward_friend_point
    {
      get { return _reward_friend_point; }
      set { _reward_friend_point = value; }
    }

    private uint _helper_id = default(uint);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"helper_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint helper_id
    {
      get { return _helper_id; }
      set { _helper_id = value; }
    }

    private uint _helper_icon = default(uint);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"helper_icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint helper_icon
    {
      get { return _helper_icon; }
      set { _helper_icon = value; }
    }

    /// <summary>
    /// helper_url and helper_name start as string.Empty, and an empty value is left off the wire.
    /// </summary>
    private string _helper_url = string.Empty;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"helper_url", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string helper_url
    {
      get { return _helper_url; }
      set { _helper_url = value; }
    }

    private string _helper_name = string.Empty;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"helper_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string helper_name
    {
      get { return _helper_name; }
      set { _helper_name = value; }
    }

    /// <summary>
    /// The three flags are independent bools under tags 10 to 12, and nothing in the class ties
    /// them together, so any combination can be sent. Tags up to 15 still fit in one key byte:
    /// fill_flag true is written as 0x50 0x01.
    /// </summary>
    private bool _fill_flag = default(bool);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"fill_flag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool fill_flag
    {
      get { return _fill_flag; }
      set { _fill_flag = value; }
    }

    private bool _help_flag = default(bool);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"help_flag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool help_flag
    {
      get { return _help_flag; }
      set { _help_flag = value; }
    }

    private bool _thanks_flag = default(bool);
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"thanks_flag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool thanks_flag
    {
      get { return _thanks_flag; }
      set { _thanks_flag = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// A request made of an act_type, an index and a use_diamond flag. With all three at their
  /// defaults, the request encodes to zero bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Client_Request_Act_Plane")]
  public class Client_Request_Act_Plane : global::ProtoBuf.IExtensible
  {
    public Client_Request_Act_Plane() {}
    
    /// <summary>
    /// ACT_PALNE_DEFAULT serves as both initializer and attribute default. If the two ever
    /// differed, an omitted act_type would decode to a different value from the one the sender
    /// held.
    /// </summary>
    private ACT_PLANE_TYPE _act_type = ACT_PLANE_TYPE.ACT_PALNE_DEFAULT;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"act_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(ACT_PLANE_TYPE.ACT_PALNE_DEFAULT)]
    public ACT_PLANE_TYPE act_type
    {
      get { return _act_type; }
      set { _act_type = value; }
    }

    /// <summary>
    /// index 0 is not written, so a request for index 0 looks the same on the wire as one with no
    /// index, and both decode to 0.
    /// </summary>
    private uint _index = default(uint);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint index
    {
      get { return _index; }
      set { _index = value; }
    }

    /// <summary>
    /// use_diamond false is omitted, so only true (key 0x18 then 0x01) travels.
    /// </summary>
    private bool _use_diamond = default(bool);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"use_diamond", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool use_diamond
    {
      get { return _use_diamond; }
      set { _use_diamond = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The reply can carry an index, a single Advanced_Box, a full Advanced_Ticket_Plane and its own
  /// take_off_time. That take_off_time is a separate field from plane.take_off_time, and nothing
  /// here keeps the two equal.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Server_Response_Act_Plane")]
  public class Server_Response_Act_Plane : global::ProtoBuf.IExtensible
  {
    public Server_Response_Act_Plane() {}
    
    /// <summary>
    /// An absent status reads as PLANE_REPLY_DEFAULT, so an empty reply decodes to that status with
    /// box_info and plane null.
    /// </summary>
    private ACT_PLANE_REPLY_STATUS _status = ACT_PLANE_REPLY_STATUS.PLANE_REPLY_DEFAULT;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(ACT_PLANE_REPLY_STATUS.PLANE_REPLY_DEFAULT)]
    public ACT_PLANE_REPLY_STATUS status
    {
      get { return _status; }
      set { _status = value; }
    }

    private uint _index = default(uint);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint index
    {
      get { return _index; }
      set { _index = value; }
    }

    /// <summary>
    /// box_info (key 0x1A) and plane (key 0x22 below) are written only when non-null. Readers must
    /// null-check both, because a reply may carry either, both or neither.
    /// </summary>
    private Advanced_Box _box_info = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"box_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Advanced_Box box_info
    {
      get { return _box_info; }
      set { _box_info = value; }
    }

    private Advanced_Ticket_Plane _plane = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"plane", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Advanced_Ticket_Plane plane
    {
      get { return _plane; }
      set { _plane = value; }
    }

    /// <summary>
    /// Tag 5 varint, omitted at 0, so a reply without it reads as 0.
    /// </summary>
    private ulong _take_off_time = default(ulong);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"take_off_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong take_off_time
    {
      get { return _take_off_time; }
      set { _take_off_time = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Carries need_items and reward_items as two repeated fields, plus npc_id, del_time and
  /// ticket_code. Each list entry is encoded as its own length-delimited record, and decoding
  /// appends entries in wire order to the get-only lists.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Primary_Ticket_Plaza")]
  public class Primary_Ticket_Plaza : global::ProtoBuf.IExtensible
  {
    public Primary_Ticket_Plaza() {}
    
    private readonly global::System.Collections.Generic.List<Need_item> _need_items = new global::System.Collections.Generic.List<Need_item>();
    [global::ProtoBuf.ProtoMember(1, Name=@"need_items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Need_item> need_items
    {
      get { return _need_items; }
    }

    private readonly global::System.Collections.Generic.List<Reward_item> _reward_items = new global::System.Collections.Generic.List<Reward_item>();
    [global::ProtoBuf.ProtoMember(2, Name=@"reward_items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Reward_item> reward_items
    {
      get { return _reward_items; }
    }

    private uint _npc_id = default(uint);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"npc_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint npc_id
    {
      get { return _npc_id; }
      set { _npc_id = value; }
    }

    /// <summary>
    /// del_time is a ulong varint omitted at 0, and the code fixes no unit for it.
    /// </summary>
    private ulong _del_time = default(ulong);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"del_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong del_time
    {
      get { return _del_time; }
      set { _del_time = value; }
    }

    /// <summary>
    /// A ticket_code of 0 is not sent, so it cannot be told apart from a plaza that carries no
    /// code.
    /// </summary>
    private uint _ticket_code = default(uint);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"ticket_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint ticket_code
    {
      get { return _ticket_code; }
      set { _ticket_code = value; }
    }

    /// <summary>
    /// Keeps fields whose tags this class does not declare, so a decode followed by an encode
    /// passes them through. GetExtensionObject(false) returns null until such a field has been
    /// stored.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
