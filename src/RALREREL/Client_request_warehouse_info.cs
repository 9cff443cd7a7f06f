/*
 * Message with a required CLIENT_REQUEST_ACT_TDATA_YPE type, product id and count. All three
 * fields are required, so every serialized message carries them, even when they hold zero.
 */
using ProtoBuf;
using System;

namespace RALREREL
{
    [Serializable, ProtoContract(Name="Client_request_warehouse_info")]
    public class Client_request_warehouse_info : IExtensible
    {
        private CLIENT_REQUEST_ACT_TDATA_YPE _type;
        private uint _product_id;
        private uint _count;
        private IExtension extensionObject;

        public Client_request_warehouse_info()
        {
        }

        /// <summary>
        /// This uses a different enum from the CLIENT_REQUEST_TYPE of the build requests; it is
        /// varint-encoded.
        /// </summary>
        [ProtoMember(1, IsRequired=true, Name="type", DataFormat=DataFormat.TwosComplement)]
        public CLIENT_REQUEST_ACT_TDATA_YPE type
        {
            get
            {
                return this._type;
            }
            set
            {
                this._type = value;
            }
        }

        [ProtoMember(2, IsRequired=true, Name="product_id", DataFormat=DataFormat.TwosComplement)]
        public uint product_id
        {
            get
            {
                return this._product_id;
            }
            set
            {
                this._product_id = value;
            }
        }

        [ProtoMember(3, IsRequired=true, Name="count", DataFormat=DataFormat.TwosComplement)]
        public uint count
        {
            get
            {
                return this._count;
            }
            set
            {
                this._count = value;
            }
        }
        /// <summary>
        /// Incoming fields that are not declared above are stored here and emitted again on write,
        /// so relaying a message does not drop them.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
