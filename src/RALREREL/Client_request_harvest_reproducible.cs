/*
 * Request wrapping a repeated list of Client_request_harvest_reproducible_info entries, each a
 * grid plus a count, under field 1.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace RALREREL
{
    [Serializable, ProtoContract(Name="Client_request_harvest_reproducible")]
    public class Client_request_harvest_reproducible : IExtensible
    {
        private readonly List<Client_request_harvest_reproducible_info> _list = new List<Client_request_harvest_reproducible_info>();
        private IExtension extensionObject;

        public Client_request_harvest_reproducible()
        {
        }

        /// <summary>
        /// Each entry is written as a length-prefixed sub-message. The list is never null, and
        /// deserialization appends to it.
        /// </summary>
        [ProtoMember(1, Name="list", DataFormat=DataFormat.Default)]
        public List<Client_request_harvest_reproducible_info> list
        {
            get
            {
                return this._list;
            }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
