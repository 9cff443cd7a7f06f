/*
 * Pair of a product id and a count, both required so each is always serialized, zero included.
 */
using ProtoBuf;
using System;

namespace RALREREL
{
    [Serializable, ProtoContract(Name="Raw_info")]
    public class Raw_info : IExtensible
    {
        private uint _product_id;
        private uint _count;
        private IExtension extensionObject;

        public Raw_info()
        {
        }

        /// <summary>
        /// Retains fields this class does not declare, so extra fields in incoming data are written
        /// back out unchanged.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=true, Name="product_id", DataFormat=DataFormat.TwosComplement)]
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

        [ProtoMember(2, IsRequired=true, Name="count", DataFormat=DataFormat.TwosComplement)]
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
    }
}
