/*
 * Reply whose only payload is a repeated list of Server_response_status entries under field 1.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace RALREREL
{
    [Serializable, ProtoContract(Name="Server_response_build")]
    public class Server_response_build : IExtensible
    {
        private readonly List<Server_response_status> _status = new List<Server_response_status>();
        private IExtension extensionObject;

        public Server_response_build()
        {
        }

        /// <summary>
        /// An empty list writes nothing. The list is never null, and reading appends to it.
        /// </summary>
        [ProtoMember(1, Name="status", DataFormat=DataFormat.TwosComplement)]
        public List<Server_response_status> status
        {
            get
            {
                return this._status;
            }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
