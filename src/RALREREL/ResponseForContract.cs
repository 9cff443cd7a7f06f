/*
 * Holds ticket response types. Ticket_info gathers several ticket collections into one message,
 * and Server_response_act_primary_ticket holds a required status and flow. Ticket_info mixes two
 * shapes: repeated fields 1, 2, 3, 4, 7 and 10 are backed by get-only, pre-created lists, and
 * fields 5, 6, 8 and 9 are single optional sub-messages that stay null when absent. Readers must
 * null-check the single sub-messages but never the lists.
 */
using QUABEVEX;
using PRITANIA;
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace RALREREL
{
    [Serializable, ProtoContract(Name="Ticket_info")]
    public class Ticket_info : IExtensible
    {
        /// <summary>
        /// These lists are readonly and created at construction, so they are never null;
        /// deserialization adds items to them, and an empty list serializes to nothing.
        /// </summary>
        private readonly List<Primary_ticket_info> _primary_ticket_list = new List<Primary_ticket_info>();
        private readonly List<Intermediate_ship_items_info> _ship_list = new List<Intermediate_ship_items_info>();
        private readonly List<Highorder_info> _high_ticket_list = new List<Highorder_info>();
        private readonly List<Balck_shop_items_info> _black_ticket_list = new List<Balck_shop_items_info>();
        /// <summary>
        /// Unlike the lists, the single sub-messages default to null and are set only when their
        /// field is present in the data.
        /// </summary>
        private Plot_animation_items_info _plot_ticket_list;
        private Randomrewards_info _random_ticket_list;
        private readonly List<Intermediate_Ticket_Boat> _boat_list = new List<Intermediate_Ticket_Boat>();
        private Black_market_ticket_info _black_market_list;
        private Advanced_Ticket_Plane _plane_list;
        private readonly List<Primary_Ticket_Plaza> _primary_list = new List<Primary_Ticket_Plaza>();
        private IExtension extensionObject;

        public Ticket_info()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Each Primary_ticket_info is written as a length-prefixed sub-message under field 1.
        /// </summary>
        [ProtoMember(1, Name="primary_ticket_list", DataFormat=DataFormat.Default)]
        public List<Primary_ticket_info> primary_ticket_list
        {
            get
            {
                return this._primary_ticket_list;
            }
        }

        [ProtoMember(2, Name="ship_list", DataFormat=DataFormat.Default)]
        public List<Intermediate_ship_items_info> ship_list
        {
            get
            {
                return this._ship_list;
            }
        }

        [ProtoMember(3, Name="high_ticket_list", DataFormat=DataFormat.Default)]
        public List<Highorder_info> high_ticket_list
        {
            get
            {
                return this._high_ticket_list;
            }
        }

        [ProtoMember(4, Name="black_ticket_list", DataFormat=DataFormat.Default)]
        public List<Balck_shop_items_info> black_ticket_list
        {
            get
            {
                return this._black_ticket_list;
            }
        }

        /// <summary>
        /// Despite its name, this holds one Plot_animation_items_info rather than a list; null
        /// means the field was not sent, and nothing is written for it.
        /// </summary>
        [ProtoMember(5, IsRequired=false, Name="plot_ticket_list", DataFormat=DataFormat.Default), DefaultValue((string)null)]
        public Plot_animation_items_info plot_ticket_list
        {
            get
            {
                return this._plot_ticket_list;
            }
            set
            {
                this._plot_ticket_list = value;
            }
        }

        /// <summary>
        /// This is also a single Randomrewards_info, not a collection; it is null when absent.
        /// </summary>
        [ProtoMember(6, IsRequired=false, Name="random_ticket_list", DataFormat=DataFormat.Default), DefaultValue((string)null)]
        public Randomrewards_info random_ticket_list
        {
            get
            {
                return this._random_ticket_list;
            }
            set
            {
                this._random_ticket_list = value;
            }
        }

        [ProtoMember(7, Name="boat_list", DataFormat=DataFormat.Default)]
        public List<Intermediate_Ticket_Boat> boat_list
        {
            get
            {
                return this._boat_list;
            }
        }

        /// <summary>
        /// Holds one Black_market_ticket_info, not a list; it stays null unless field 8 is present.
        /// </summary>
        [ProtoMember(8, IsRequired=false, Name="black_market_list", DataFormat=DataFormat.Default), DefaultValue((string)null)]
        public Black_market_ticket_info black_market_list
        {
            get
            {
                return this._black_market_list;
            }
            set
            {
                this._black_market_list = value;
            }
        }

        /// <summary>
        /// Holds one Advanced_Ticket_Plane; it is null when field 9 is not present.
        /// </summary>
        [ProtoMember(9, IsRequired=false, Name="plane_list", DataFormat=DataFormat.Default), DefaultValue((string)null)]
        public Advanced_Ticket_Plane plane_list
        {
            get
            {
                return this._plane_list;
            }
            set
            {
                this._plane_list = value;
            }
        }

        /// <summary>
        /// Field 10 is a separate repeated field from primary_ticket_list (field 1) and has a
        /// different element type, Primary_Ticket_Plaza.
        /// </summary>
        [ProtoMember(10, Name="primary_list", DataFormat=DataFormat.Default)]
        public List<Primary_Ticket_Plaza> primary_list
        {
            get
            {
                return this._primary_list;
            }
        }
    }

    /// <summary>
    /// Reply with a required ACT_TICKET_STATUS and flow; both are always written, even at zero.
    /// </summary>
    [Serializable, ProtoContract(Name="Server_response_act_primary_ticket")]
    public class Server_response_act_primary_ticket : IExtensible
    {
        private ACT_TICKET_STATUS _status;
        private uint _flow;
        private IExtension extensionObject;

        public Server_response_act_primary_ticket()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=true, Name="status", DataFormat=DataFormat.TwosComplement)]
        public ACT_TICKET_STATUS status
        {
            get
            {
                return this._status;
            }
            set
            {
                this._status = value;
            }
        }

        /// <summary>
        /// Required uint, the same type as the flow field of Client_request_act_primary_ticket.
        /// </summary>
        [ProtoMember(2, IsRequired=true, Name="flow", DataFormat=DataFormat.TwosComplement)]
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
    }
}
