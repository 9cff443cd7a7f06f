/*
 * Reply shaped like Server_common_response, but carrying an optional flow in place of a required
 * grid.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace RALREREL
{
    [Serializable, ProtoContract(Name="Server_common_response3")]
    public class Server_common_response3 : IExtensible
    {
        private readonly List<Server_response_status> _status = new List<Server_response_status>();
        private uint _flow;
        private IExtension extensionObject;

        public Server_common_response3()
        {
        }

        /// <summary>
        /// Repeated, unpacked status entries; the list is never null, and deserialization appends
        /// to it.
        /// </summary>
        [ProtoMember(1, Name="status", DataFormat=DataFormat.TwosComplement)]
        public List<Server_response_status> status
        {
            get
            {
                return this._status;
            }
        }

        /// <summary>
        /// Optional: a flow of 0 is not written, and a reply without flow reads back as 0, so 0
        /// also stands for none sent.
        /// </summary>
        [DefaultValue(0L), ProtoMember(2, IsRequired=false, Name="flow", DataFormat=DataFormat.TwosComplement)]
        public uint flow
        {
            get
            {
                return this._flow;
            }
            set
            {
                this._flow = value;
            }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
