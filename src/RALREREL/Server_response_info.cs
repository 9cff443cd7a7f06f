/*
 * One status-and-grid pair and the element type of Server_common_response2.list. Unlike
 * Server_common_response, which holds many statuses for one grid, it ties a single status to each
 * grid.
 */
using ProtoBuf;
using System;

namespace RALREREL
{
    [Serializable, ProtoContract(Name="Server_response_info")]
    public class Server_response_info : IExtensible
    {
        private Server_response_status _status;
        private uint _grid;
        private IExtension extensionObject;

        public Server_response_info()
        {
        }

        /// <summary>
        /// Required, so the status is always written, even when it equals the type's default.
        /// </summary>
        [ProtoMember(1, IsRequired=true, Name="status", DataFormat=DataFormat.TwosComplement)]
        public Server_response_status status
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
        /// Required grid; 0 is still serialized.
        /// </summary>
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
