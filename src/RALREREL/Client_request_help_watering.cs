/*
 * Carries one required grid value as field 1 of a protobuf-net message, plus an extension store
 * for any fields this class does not declare.
 */
using System;
using ProtoBuf;
namespace RALREREL
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Client_request_help_watering")]
    public partial class Client_request_help_watering : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// Required, so a grid of 0 is still written rather than skipped.
      /// </summary>
      private uint _grid;
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="grid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint grid
      {
        get { return _grid; }
        set { _grid = value; }
      }
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
}
