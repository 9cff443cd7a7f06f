/*
 * Defines a protobuf-net reply holding one required shop status enum, always written as a varint
 * under tag 1. Unrecognised incoming fields are kept in extensionObject so they are written back
 * out.
 */
using ProtoBuf;
using System;

namespace PRITANIA
{
    [Serializable, ProtoContract(Name = @"Server_response_act_shop_ticket")]
    public class Server_response_act_shop_ticket : IExtensible
    {
        [ProtoMember(1, IsRequired = true, Name = @"shop_status", DataFormat = DataFormat.TwosComplement)]
        public PRITANIA.SHOP_ACT_RETURN_STATUS shop_status
        {
            get { return this._shop_status; }
            set { this._shop_status = value; }
        }

        private PRITANIA.SHOP_ACT_RETURN_STATUS _shop_status;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
