/*
 * Request listing several grids in one message, with an optional diamond flag that is written only
 * when true.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace RALREREL
{
    [Serializable, ProtoContract(Name="Client_request_harvest_eradicate")]
    public class Client_request_harvest_eradicate : IExtensible
    {
        private readonly List<uint> _grid_list = new List<uint>();
        private bool _use_diamond;
        private IExtension extensionObject;

        public Client_request_harvest_eradicate()
        {
        }

        /// <summary>
        /// IsPacked is not set, so each grid id goes out as its own field-1 varint, and an empty
        /// list writes nothing. The list is get-only and pre-created, so reading a message appends
        /// to it instead of replacing it.
        /// </summary>
        [ProtoMember(1, Name="grid_list", DataFormat=DataFormat.TwosComplement)]
        public List<uint> grid_list
        {
            get
            {
                return this._grid_list;
            }
        }

        [DefaultValue(false), ProtoMember(2, IsRequired=false, Name="use_diamond", DataFormat=DataFormat.Default)]
        public bool use_diamond
        {
            get
            {
                return this._use_diamond;
            }
            set
            {
                this._use_diamond = value;
            }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
