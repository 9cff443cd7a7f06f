/*
 * Reply holding a list of Server_response_status entries for a single grid. grid is required and
 * always written. The status list may be empty, in which case field 1 does not appear on the wire.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace RALREREL
{
    [Serializable, ProtoContract(Name="Server_common_response")]
    public class Server_common_response : IExtensible
    {
        private readonly List<Server_response_status> _status = new List<Server_response_status>();
        private uint _grid;
        private IExtension extensionObject;

        public Server_common_response()
        {
        }

        /// <summary>
        /// Each status is its own field-1 varint, not packed. The list is never null and is
        /// appended to when reading.
        /// </summary>
        [ProtoMember(1, Name="status", DataFormat=DataFormat.TwosComplement)]
        public List<Server_response_status> status
        {
            get
            {
                return this._status;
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

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
