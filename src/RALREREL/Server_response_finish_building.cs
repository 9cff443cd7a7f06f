/*
 * Reply holding only a repeated Server_response_status list under field 1, the same wire shape as
 * Server_response_build.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace RALREREL
{
    [Serializable, ProtoContract(Name="Server_response_finish_building")]
    public class Server_response_finish_building : IExtensible
    {
        private readonly List<Server_response_status> _status = new List<Server_response_status>();
        private IExtension extensionObject;

        public Server_response_finish_building()
        {
        }

        /// <summary>
        /// Unpacked, so each status is written with its own tag, and an empty list writes nothing.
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
