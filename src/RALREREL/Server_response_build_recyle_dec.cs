/*
 * Carries a single required BUILDING_RECYLE_DEC_STATUS as field 1. Its name pairs it with
 * Client_request_build_recyle_dec.
 */
using System;
using ProtoBuf;
namespace RALREREL
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Server_response_build_recyle_dec")]
    public partial class Server_response_build_recyle_dec : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// Required, so the enum's zero value is still written rather than left for the reader to
      /// assume.
      /// </summary>
      private BUILDING_RECYLE_DEC_STATUS _status;
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public BUILDING_RECYLE_DEC_STATUS status
      {
        get { return _status; }
        set { _status = value; }
      }
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
