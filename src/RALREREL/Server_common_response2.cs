/*
 * Reply whose only declared field is a repeated list of Server_response_info, each pairing one
 * status with one grid.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace RALREREL
{
    [Serializable, ProtoContract(Name="Server_common_response2")]
    public class Server_common_response2 : IExtensible
    {
        private readonly List<Server_response_info> _list = new List<Server_response_info>();
        private IExtension extensionObject;

        public Server_common_response2()
        {
        }

        /// <summary>
        /// Numbered 2 with no field 1 declared, so a field-1 value in incoming data is not mapped
        /// here and is kept in the extension object instead.
        /// </summary>
        [ProtoMember(2, Name="list", DataFormat=DataFormat.Default)]
        public List<Server_response_info> list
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
