/*
 * Request naming one grid, tagged with a request type, with an optional diamond flag. type and
 * grid are required and always serialized. use_diamond is written only when true, since false is
 * its declared default.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace RALREREL
{
    [Serializable, ProtoContract(Name="Client_request_finish_building")]
    public class Client_request_finish_building : IExtensible
    {
        private CLIENT_REQUEST_TYPE _type;
        private uint _grid;
        private bool _use_diamond;
        private IExtension extensionObject;

        public Client_request_finish_building()
        {
        }

        /// <summary>
        /// The enum is varint-encoded and still written when it holds its zero member.
        /// </summary>
        [ProtoMember(1, IsRequired=true, Name="type", DataFormat=DataFormat.TwosComplement)]
        public CLIENT_REQUEST_TYPE type
        {
            get
            {
                return this._type;
            }
            set
            {
                this._type = value;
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

        /// <summary>
        /// A message without this field leaves the backing bool at false, which matches the
        /// declared default.
        /// </summary>
        [ProtoMember(3, IsRequired=false, Name="use_diamond", DataFormat=DataFormat.Default), DefaultValue(false)]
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
