/*
 * Request targeting one grid (field 1, required), paired with a repeated list of uint values
 * (field 2).
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace RALREREL
{
    [Serializable, ProtoContract(Name="Client_request_update_drill")]
    public class Client_request_update_drill : IExtensible
    {
        private uint _grid;
        private readonly List<uint> _list = new List<uint>();
        private IExtension extensionObject;

        public Client_request_update_drill()
        {
        }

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
        /// Values are written with one tag per element, not packed. The list starts empty and is
        /// never null, and items read from the wire are added to any already present, so
        /// deserializing into the same instance twice accumulates entries.
        /// </summary>
        [ProtoMember(2, Name="list", DataFormat=DataFormat.TwosComplement)]
        public List<uint> list
        {
            get
            {
                return this._list;
            }
        }
    }
}
