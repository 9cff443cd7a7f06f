/*
 * Defines the two protobuf-net messages of a gambling exchange: a request naming a game type and
 * an action, and a response carrying a status, a win flag, a list of products and a reward index.
 * Both hold plain fields behind properties, so the attributes drive all encoding. Each property's
 * tag number is what identifies it on the wire, and a value equal to its DefaultValue is left out
 * when writing.
 */
namespace RALREREL
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Client_Request_Gambling")]
  public partial class Client_Request_Gambling : global::ProtoBuf.IExtensible
  {
    public Client_Request_Gambling() {}
    
    /// <summary>
    /// The initializer matches the DefaultValue attribute, so a missing tag 1 and a newly
    /// constructed request both read as GAMBLING_GAME_TYPE_NULL.
    /// </summary>
    private GAMBLING_GAME_TYPE _game_type = GAMBLING_GAME_TYPE.GAMBLING_GAME_TYPE_NULL;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"game_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(GAMBLING_GAME_TYPE.GAMBLING_GAME_TYPE_NULL)]
    public GAMBLING_GAME_TYPE game_type
    {
      get { return _game_type; }
      set { _game_type = value; }
    }
    private GAMBLING_ACTION_TYPE _act_type = GAMBLING_ACTION_TYPE.GAMBLING_ACTION_TYPE_NULL;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"act_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(GAMBLING_ACTION_TYPE.GAMBLING_ACTION_TYPE_NULL)]
    public GAMBLING_ACTION_TYPE act_type
    {
      get { return _act_type; }
      set { _act_type = value; }
    }
    /// <summary>
    /// Holds fields whose tags this class does not declare. Extensible.GetExtensionObject creates
    /// it only when createIfMissing is true, which lets those fields survive a decode and
    /// re-encode.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Server_Response_Gambling")]
  public partial class Server_Response_Gambling : global::ProtoBuf.IExtensible
  {
    public Server_Response_Gambling() {}
    
    /// <summary>
    /// Success is both the starting value and the skipped default, so a response with no tag 1 on
    /// the wire decodes as GAMBLING_RETURN_SUCCESS.
    /// </summary>
    private GAMBLING_RETURN _status = GAMBLING_RETURN.GAMBLING_RETURN_SUCCESS;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(GAMBLING_RETURN.GAMBLING_RETURN_SUCCESS)]
    public GAMBLING_RETURN status
    {
      get { return _status; }
      set { _status = value; }
    }
    private bool _winning;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"winning", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(false)]
    public bool winning
    {
      get { return _winning; }
      set { _winning = value; }
    }
    /// <summary>
    /// Elements are a type from the DRAVODOR namespace, so that type must also be a
    /// protobuf-net contract for this list to encode and decode.
    /// </summary>
    private readonly global::System.Collections.Generic.List<DRAVODOR.Gambling_Product> _list = new global::System.Collections.Generic.List<DRAVODOR.Gambling_Product>();
    /// <summary>
    /// This repeated field has no setter, so protobuf-net appends decoded items to the existing
    /// list. Decoding into a reused instance therefore adds to whatever the list already held, and
    /// an empty list writes nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<DRAVODOR.Gambling_Product> list
    {
      get { return _list; }
    }
  
    private uint _reward_index;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"reward_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint reward_index
    {
      get { return _reward_index; }
      set { _reward_index = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
