/*
 * Reply with one repeated Server_response_status field. It has the same wire shape as
 * Server_response_build and Server_response_finish_building: field 1, with one varint per entry.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace RALREREL
{
    [Serializable, ProtoContract(Name="Server_response_extend")]
    public class Server_response_extend : IExtensible
    {
        private readonly List<Server_response_status> _status = new List<Server_response_status>();
        private IExtension extensionObject;

        public Server_response_extend()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Get-only and never null; entries accumulate if data is deserialized into the same
        /// instance more than once.
        /// </summary>
        [ProtoMember(1, Name="status", DataFormat=DataFormat.TwosComplement)]
        public List<Server_response_status> status
        {
            get
            {
                return this._status;
            }
        }
    }
}
