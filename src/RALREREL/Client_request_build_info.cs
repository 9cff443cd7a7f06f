/*
 * One build entry inside Client_request_build: a required request type, grid and direction, plus
 * an optional building id. The required fields are always written, even when they are zero.
 * building_id is left off the wire while it equals its declared default of zero.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace RALREREL
{
    [Serializable, ProtoContract(Name="Client_request_build_info")]
    public class Client_request_build_info : IExtensible
    {
        private CLIENT_REQUEST_TYPE _type;
        private uint _grid;
        private uint _direction;
        private uint _building_id;
        private IExtension extensionObject;

        public Client_request_build_info()
        {
        }

        /// <summary>
        /// The enum is encoded as a varint and is written even when it holds its zero member,
        /// because IsRequired is true.
        /// </summary>
        [ProtoMember(1, IsRequired=true, Name="type", DataFormat=DataFormat.TwosComplement)]
        public CLIENT_REQUEST_TYPE type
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

        [ProtoMember(2, IsRequired=true, Name="grid", DataFormat=DataFormat.TwosComplement)]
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

        [ProtoMember(3, IsRequired=true, Name="direction", DataFormat=DataFormat.TwosComplement)]
        public uint direction
        {
            get
            {
                return this._direction;
            }
            set
            {
                this._direction = value;
            }
        }

        /// <summary>
        /// Optional: a value of 0 is not written, and the backing field starts at 0, so an entry
        /// sent without building_id reads back as 0 and cannot be told apart from an explicit 0.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="building_id", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public uint building_id
        {
            get
            {
                return this._building_id;
            }
            set
            {
                this._building_id = value;
            }
        }

        /// <summary>
        /// Holds incoming fields this class does not map, so they survive a read-then-write round
        /// trip; protobuf-net creates this store only when createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
