/*
 * Message pairing a CLIENT_REQUEST_TYPE with a grid; both fields are required and therefore always
 * serialized.
 */
using ProtoBuf;
using System;

namespace RALREREL
{
    [Serializable, ProtoContract(Name="Unlock_building")]
    public class Unlock_building : IExtensible
    {
        private CLIENT_REQUEST_TYPE _building_type;
        private uint _grid;
        private IExtension extensionObject;

        public Unlock_building()
        {
        }

        /// <summary>
        /// Here field 1 is named building_type, while the build and finish-building requests put
        /// the same enum in a field named type.
        /// </summary>
        [ProtoMember(1, IsRequired=true, Name="building_type", DataFormat=DataFormat.TwosComplement)]
        public CLIENT_REQUEST_TYPE building_type
        {
            get
            {
                return this._building_type;
            }
            set
            {
                this._building_type = value;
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

        /// <summary>
        /// Incoming fields not declared here are stored and written back out on serialization.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
