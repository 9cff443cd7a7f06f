/*
 * Holds contracts for a primary-ticket action. Client_request_act_primary_ticket is the request,
 * and Primary_ticket_info carries one ticket's position, number, sub type and time. Both share
 * those four fields, but in the request only type, act_type, position and flow are required, while
 * number, ticket_type, time and use_diamond are optional. In Primary_ticket_info all four fields
 * are required. Primary_ticket_info is the element type of Ticket_info.primary_ticket_list.
 */
using PRITANIA;
using ProtoBuf;
using System;
using System.ComponentModel;

namespace RALREREL
{
    /// <summary>
    /// Request message. Its required flow field has the same uint type and name as the flow field
    /// in Server_response_act_primary_ticket.
    /// </summary>
    [Serializable, ProtoContract(Name="Client_request_act_primary_ticket")]
    public class Client_request_act_primary_ticket : IExtensible
    {
        private TICKET_TYPE _type;
        private TICKET_ACT_TYPE _act_type;
        private uint _position;
        private uint _flow;
        private uint _number;
        /// <summary>
        /// Initialized to TICKET_TYPE_NORMAL to match the DefaultValue below. protobuf-net skips
        /// writing a value equal to the default and does not assign the default when the field is
        /// missing, so this initializer is what makes an absent ticket_type read back as NORMAL
        /// rather than default(TICKET_SUB_TYPE).
        /// </summary>
        private TICKET_SUB_TYPE _ticket_type = TICKET_SUB_TYPE.TICKET_TYPE_NORMAL;
        private ulong _time;
        private bool _use_diamond;
        private IExtension extensionObject;

        public Client_request_act_primary_ticket()
        {
        }

        [ProtoMember(1, IsRequired=true, Name="type", DataFormat=DataFormat.TwosComplement)]
        public TICKET_TYPE type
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

        [ProtoMember(2, IsRequired=true, Name="act_type", DataFormat=DataFormat.TwosComplement)]
        public TICKET_ACT_TYPE act_type
        {
            get
            {
                return this._act_type;
            }
            set
            {
                this._act_type = value;
            }
        }

        [ProtoMember(3, IsRequired=true, Name="position", DataFormat=DataFormat.TwosComplement)]
        public uint position
        {
            get
            {
                return this._position;
            }
            set
            {
                this._position = value;
            }
        }

        [ProtoMember(4, IsRequired=true, Name="flow", DataFormat=DataFormat.TwosComplement)]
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

        /// <summary>
        /// Optional: 0 is treated as unset and not written, and a message without it reads back as
        /// 0.
        /// </summary>
        [ProtoMember(5, IsRequired=false, Name="number", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public uint number
        {
            get
            {
                return this._number;
            }
            set
            {
                this._number = value;
            }
        }

        [DefaultValue(TICKET_SUB_TYPE.TICKET_TYPE_NORMAL), ProtoMember(6, IsRequired=false, Name="ticket_type", DataFormat=DataFormat.TwosComplement)]
        public TICKET_SUB_TYPE ticket_type
        {
            get
            {
                return this._ticket_type;
            }
            set
            {
                this._ticket_type = value;
            }
        }

        /// <summary>
        /// Optional 64-bit value. A message without it leaves the backing field at 0.
        /// </summary>
        [ProtoMember(7, IsRequired=false, Name="time", DataFormat=DataFormat.TwosComplement), DefaultValue(0f)]
        public ulong time
        {
            get
            {
                return this._time;
            }
            set
            {
                this._time = value;
            }
        }

        /// <summary>
        /// Written only when true; an absent field reads back as false.
        /// </summary>
        [DefaultValue(false), ProtoMember(8, IsRequired=false, Name="use_diamond", DataFormat=DataFormat.Default)]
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

    /// <summary>
    /// Same ticket fields as the request, but all four are required, so each instance always
    /// serializes position, number, ticket_type and time.
    /// </summary>
    [Serializable, ProtoContract(Name="Primary_ticket_info")]
    public class Primary_ticket_info : IExtensible
    {
        private uint _position;
        private uint _number;
        /// <summary>
        /// Unlike the request, this field has no initializer, so a new instance starts at
        /// default(TICKET_SUB_TYPE); because the field is required, that value is still written.
        /// </summary>
        private TICKET_SUB_TYPE _ticket_type;
        private ulong _time;
        private IExtension extensionObject;

        public Primary_ticket_info()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=true, Name="position", DataFormat=DataFormat.TwosComplement)]
        public uint position
        {
            get
            {
                return this._position;
            }
            set
            {
                this._position = value;
            }
        }

        [ProtoMember(2, IsRequired=true, Name="number", DataFormat=DataFormat.TwosComplement)]
        public uint number
        {
            get
            {
                return this._number;
            }
            set
            {
                this._number = value;
            }
        }

        [ProtoMember(3, IsRequired=true, Name="ticket_type", DataFormat=DataFormat.TwosComplement)]
        public TICKET_SUB_TYPE ticket_type
        {
            get
            {
                return this._ticket_type;
            }
            set
            {
                this._ticket_type = value;
            }
        }

        /// <summary>
        /// Required ulong, encoded as a varint and written even when it is 0.
        /// </summary>
        [ProtoMember(4, IsRequired=true, Name="time", DataFormat=DataFormat.TwosComplement)]
        public ulong time
        {
            get
            {
                return this._time;
            }
            set
            {
                this._time = value;
            }
        }
    }
}
