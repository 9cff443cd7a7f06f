/*
 * Request message carrying a batch of build entries, each a Client_request_build_info, under
 * protobuf field 1; fields this class does not declare are kept through the extension object.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace RALREREL
{
    [Serializable, ProtoContract(Name="Client_request_build")]
    public class Client_request_build : IExtensible
    {
        private readonly List<Client_request_build_info> _list = new List<Client_request_build_info>();
        private IExtension extensionObject;

        public Client_request_build()
        {
        }

        /// <summary>
        /// The list is get-only and created up front, so it is never null, and deserialization
        /// appends entries to it rather than replacing it.
        /// </summary>
        [ProtoMember(1, Name="list", DataFormat=DataFormat.Default)]
        public List<Client_request_build_info> list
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
