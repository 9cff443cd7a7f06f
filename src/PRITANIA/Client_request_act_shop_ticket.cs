/*
 * Defines a protobuf-net request message carrying a shop action type and a shop index. Both
 * members are marked required, so protobuf-net writes each one as a varint even when its value is
 * zero.
 */
using ProtoBuf;
using System;

namespace PRITANIA
{
    [Serializable, ProtoContract(Name = @"Client_request_act_shop_ticket")]
    public class Client_request_act_shop_ticket : IExtensible
    {
        [ProtoMember(1, IsRequired = true, Name = @"shop_actiontype", DataFormat = DataFormat.TwosComplement)]
        public PRITANIA.SHOP_ACTION_SEND_TYPE shop_actiontype
        {
            get { return this._shop_actiontype; }
            set { this._shop_actiontype = value; }
        }

        private PRITANIA.SHOP_ACTION_SEND_TYPE _shop_actiontype;
        [ProtoMember(2, IsRequired = true, Name = @"shop_index", DataFormat = DataFormat.TwosComplement)]
        public uint shop_index
        {
            get { return this._shop_index; }
            set { this._shop_index = value; }
        }

        private uint _shop_index;
        /// <summary>
        /// Holds incoming fields that match no tag here, so they survive a read-then-write round
        /// trip. It stays null until GetExtensionObject is asked to create it.
        /// </summary>
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
