/*
 * One grid/count pair inside Client_request_harvest_reproducible; both fields are required, so
 * each is always written, zero included.
 */
using ProtoBuf;
using System;

namespace RALREREL
{
    [Serializable, ProtoContract(Name="Client_request_harvest_reproducible_info")]
    public class Client_request_harvest_reproducible_info : IExtensible
    {
        private uint _grid;
        private uint _count;
        private IExtension extensionObject;

        public Client_request_harvest_reproducible_info()
        {
        }

        /// <summary>
        /// Keeps unrecognized fields from incoming data so that they are written back out when the
        /// object is serialized again.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=true, Name="grid", DataFormat=DataFormat.TwosComplement)]
        public uint grid
        {
            get
            {
                return this._grid;
            }
            set
            {
                this._grid = value;
            }
        }

        /// <summary>
        /// The count is a plain uint with no range check here; 0 is accepted and still serialized.
        /// </summary>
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
