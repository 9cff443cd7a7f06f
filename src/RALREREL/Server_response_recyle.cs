/*
 * Carries a single required RECYLE_BUILDING_STATUS as field 1. Its name pairs it with
 * Client_request_recyle.
 */
using System;
using ProtoBuf;
namespace RALREREL
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Server_response_recyle")]
    public partial class Server_response_recyle : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// Written as the varint of the enum's integer value, even when that value is zero.
      /// </summary>
      private RECYLE_BUILDING_STATUS _status;
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public RECYLE_BUILDING_STATUS status
      {
        get { return _status; }
        set { _status = value; }
      }
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
}
