/*
 * Defines protobuf-net messages for daily tasks. Daily_task_info describes one task with its
 * required and current counts, reward items, completion flag and reward score. Daily_task groups
 * those into task_list with a day counter and a final-reward flag, and
 * Server_response_daily_task_info wraps a Daily_task with a status. Client_request_act_daily_task
 * names a task and a request type, and Server_response_act_daily_task answers with a task id, a
 * status and a list of Item_info rewards. Fields are matched by tag number, and values equal to
 * their DefaultValue are left out when writing.
 */
namespace RALREREL
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Daily_task_info")]
  public partial class Daily_task_info : global::ProtoBuf.IExtensible
  {
    public Daily_task_info() {}
    
    /// <summary>
    /// Zero is both the initial value and the skipped default, so a task with id 0 writes no tag 1
    /// and decodes back as 0.
    /// </summary>
    private uint _task_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"task_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint task_id
    {
      get { return _task_id; }
      set { _task_id = value; }
    }
    /// <summary>
    /// The initializer and the DefaultValue agree, so an absent tag 2 reads as
    /// DAILY_TASK_TYPE_NONE.
    /// </summary>
    private DAILY_TASK_TYPE _type = DAILY_TASK_TYPE.DAILY_TASK_TYPE_NONE;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(DAILY_TASK_TYPE.DAILY_TASK_TYPE_NONE)]
    public DAILY_TASK_TYPE type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// need_count and current_count are separate varints. These classes do not check or derive one
    /// from the other, and complete is stored on its own rather than computed from them.
    /// </summary>
    private uint _need_count;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"need_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint need_count
    {
      get { return _need_count; }
      set { _need_count = value; }
    }
    private uint _current_count;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"current_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint current_count
    {
      get { return _current_count; }
      set { _current_count = value; }
    }
    /// <summary>
    /// A repeated Item_info under tag 5, appended to on decode. Because Item_info marks both of its
    /// fields required, each entry always encodes its id and count, even when they are zero.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Item_info> _reward_list = new global::System.Collections.Generic.List<Item_info>();
    [global::ProtoBuf.ProtoMember(5, Name=@"reward_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Item_info> reward_list
    {
      get { return _reward_list; }
    }
  
    /// <summary>
    /// Written only when true.
    /// </summary>
    private bool _complete;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"complete", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(false)]
    public bool complete
    {
      get { return _complete; }
      set { _complete = value; }
    }
    /// <summary>
    /// reward_score is independent of reward_list; each is sent when it holds a non-default value.
    /// </summary>
    private uint _reward_score;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"reward_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint reward_score
    {
      get { return _reward_score; }
      set { _reward_score = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Daily_task")]
  public partial class Daily_task : global::ProtoBuf.IExtensible
  {
    public Daily_task() {}
    
    /// <summary>
    /// Tag numbering here starts at 2 and skips 4, so only tags 2, 3 and 5 map to properties. A tag
    /// 1 or 4 arriving on the wire lands in extensionObject instead.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Daily_task_info> _task_list = new global::System.Collections.Generic.List<Daily_task_info>();
    [global::ProtoBuf.ProtoMember(2, Name=@"task_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Daily_task_info> task_list
    {
      get { return _task_list; }
    }
  
    /// <summary>
    /// Skipped when zero, like every uint in this file that carries default(uint).
    /// </summary>
    private uint _finish_all_task_day_count;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"finish_all_task_day_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint finish_all_task_day_count
    {
      get { return _finish_all_task_day_count; }
      set { _finish_all_task_day_count = value; }
    }
    /// <summary>
    /// Uses tag 5, not 4: the wire format goes by the tag number, not by the order of declaration.
    /// </summary>
    private bool _finally_reward;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"finally_reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(false)]
    public bool finally_reward
    {
      get { return _finally_reward; }
      set { _finally_reward = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Server_response_daily_task_info")]
  public partial class Server_response_daily_task_info : global::ProtoBuf.IExtensible
  {
    public Server_response_daily_task_info() {}
    
    /// <summary>
    /// An absent tag 1 decodes as DAILY_TASK_RESPONSE_NONE, which matches both the initializer and
    /// the skipped default.
    /// </summary>
    private DAILY_TASK_RESPONSE_STATUS _status = DAILY_TASK_RESPONSE_STATUS.DAILY_TASK_RESPONSE_NONE;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(DAILY_TASK_RESPONSE_STATUS.DAILY_TASK_RESPONSE_NONE)]
    public DAILY_TASK_RESPONSE_STATUS status
    {
      get { return _status; }
      set { _status = value; }
    }
    /// <summary>
    /// Null by default and then omitted. A response that carries only a status decodes with info
    /// still null, so readers must check it before walking task_list.
    /// </summary>
    private Daily_task _info;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Daily_task info
    {
      get { return _info; }
      set { _info = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Client_request_act_daily_task")]
  public partial class Client_request_act_daily_task : global::ProtoBuf.IExtensible
  {
    public Client_request_act_daily_task() {}
    
    /// <summary>
    /// A task_id of 0 cannot be told apart on the wire from an unset task_id.
    /// </summary>
    private uint _task_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"task_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint task_id
    {
      get { return _task_id; }
      set { _task_id = value; }
    }
    /// <summary>
    /// The initializer keeps an absent tag 2 at DAILY_TASK_REQUEST_TYPE_NONE.
    /// </summary>
    private DAILY_TASK_REQUEST_TYPE _type = DAILY_TASK_REQUEST_TYPE.DAILY_TASK_REQUEST_TYPE_NONE;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(DAILY_TASK_REQUEST_TYPE.DAILY_TASK_REQUEST_TYPE_NONE)]
    public DAILY_TASK_REQUEST_TYPE type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// A plain counter sent as a varint; zero is not written.
    /// </summary>
    private uint _change_count;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"change_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint change_count
    {
      get { return _change_count; }
      set { _change_count = value; }
    }
    /// <summary>
    /// Receives tags this request does not declare, such as any beyond 3, and writes them back on
    /// re-encode.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Server_response_act_daily_task")]
  public partial class Server_response_act_daily_task : global::ProtoBuf.IExtensible
  {
    public Server_response_act_daily_task() {}
    
    /// <summary>
    /// Sent under tag 1 and omitted when zero.
    /// </summary>
    private uint _task_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"task_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint task_id
    {
      get { return _task_id; }
      set { _task_id = value; }
    }
    /// <summary>
    /// Uses the same defaulting as the status in Server_response_daily_task_info: absent means
    /// DAILY_TASK_RESPONSE_NONE.
    /// </summary>
    private DAILY_TASK_RESPONSE_STATUS _status = DAILY_TASK_RESPONSE_STATUS.DAILY_TASK_RESPONSE_NONE;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(DAILY_TASK_RESPONSE_STATUS.DAILY_TASK_RESPONSE_NONE)]
    public DAILY_TASK_RESPONSE_STATUS status
    {
      get { return _status; }
      set { _status = value; }
    }
    /// <summary>
    /// In this getter-only list, decoded Item_info entries are appended. A response with no rewards
    /// writes nothing for tag 3.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Item_info> _reward_list = new global::System.Collections.Generic.List<Item_info>();
    [global::ProtoBuf.ProtoMember(3, Name=@"reward_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Item_info> reward_list
    {
      get { return _reward_list; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
