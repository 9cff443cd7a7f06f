/*
 * Defines Item_info, an id and count pair encoded by protobuf-net and used as the reward entry
 * type in the daily task messages.
 */
namespace RALREREL
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Item_info")]
  public partial class Item_info : global::ProtoBuf.IExtensible
  {
    public Item_info() {}
    
    /// <summary>
    /// Both fields are marked IsRequired with no DefaultValue, so they are always written: an item
    /// with count 0 still encodes tags 1 and 2.
    /// </summary>
    private uint _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint id
    {
      get { return _id; }
      set { _id = value; }
    }
    private uint _count;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint count
    {
      get { return _count; }
      set { _count = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
