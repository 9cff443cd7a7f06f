/*
 * Reply carrying a single required USE_DIAMOND_BUY_ITEMS_STATUS, always serialized, even when it
 * holds the enum's zero member.
 */
using ProtoBuf;
using System;

namespace RALREREL
{
    [Serializable, ProtoContract(Name="Server_response_buy_prop_used_diamond")]
    public class Server_response_buy_prop_used_diamond : IExtensible
    {
        private USE_DIAMOND_BUY_ITEMS_STATUS _status;
        private IExtension extensionObject;

        public Server_response_buy_prop_used_diamond()
        {
        }

        [ProtoMember(1, IsRequired=true, Name="status", DataFormat=DataFormat.TwosComplement)]
        public USE_DIAMOND_BUY_ITEMS_STATUS status
        {
            get
            {
                return this._status;
            }
            set
            {
                this._status = value;
            }
        }
        /// <summary>
        /// Keeps any extra incoming fields so that they are emitted again on write.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
