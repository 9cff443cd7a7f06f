/*
 * Server reply to a friend-module action. It holds only a required status drawn from
 * FRIEND_MODULE_ACT_RETURN_STATUS.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace PRITANIA
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Server_response_act_friends_module_ticket")]
    public partial class Server_response_act_friends_module_ticket : global::ProtoBuf.IExtensible
    {
      private FRIEND_MODULE_ACT_RETURN_STATUS _status;
      /// <summary>
      /// Required, so it is always written. A reply built without setting it carries 0, which is
      /// neither success nor failure.
      /// </summary>
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public FRIEND_MODULE_ACT_RETURN_STATUS status
      {
        get { return _status; }
        set { _status = value; }
      }
      /// <summary>
      /// Keeps unknown wire fields for round trips.
      /// </summary>
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
