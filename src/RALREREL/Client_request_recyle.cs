/*
 * Carries a client request made of a recycle id and a grid, both required uints, at tags 1 and 2.
 * The layout matches Recyle_info on the wire, but there field 2 holds a count instead of a grid.
 */
using System;
using ProtoBuf;
namespace RALREREL
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Client_request_recyle")]
    public partial class Client_request_recyle : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// Tag 1 also holds recyle_id in Recyle_info, so the two messages agree on this field.
      /// </summary>
      private uint _recyle_id;
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="recyle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint recyle_id
      {
        get { return _recyle_id; }
        set { _recyle_id = value; }
      }
      private uint _grid;
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="grid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint grid
      {
        get { return _grid; }
        set { _grid = value; }
      }
      /// <summary>
      /// Holds fields read with tags this class does not declare, so they survive being read and
      /// written again.
      /// </summary>
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
}
