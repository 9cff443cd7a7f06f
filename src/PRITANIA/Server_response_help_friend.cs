/*
 * Server reply to a friend-help request, holding only a required SERVER_RESPONSE_HELP_STATUS.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace PRITANIA
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Server_response_help_friend")]
    public partial class Server_response_help_friend : global::ProtoBuf.IExtensible
    {
      private SERVER_RESPONSE_HELP_STATUS _status;
      /// <summary>
      /// Required, so it is written even at 0. That default matches neither success nor failure.
      /// </summary>
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public SERVER_RESPONSE_HELP_STATUS status
      {
        get { return _status; }
        set { _status = value; }
      }
      /// <summary>
      /// Fields with unknown numbers are retained here across round trips.
      /// </summary>
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
