/*
 * Declares protobuf-net message contracts for several activity features, made of plain
 * property-backed fields with no logic of their own. Most features repeat the same shapes: an item
 * record, a container that holds a repeated list of those items, a request class led by an
 * action-type enum, and a response class that carries one status enum. Each property's ProtoMember
 * tag number, not its C# name, identifies the field on the wire, so peers stay compatible only
 * while tags and types stay unchanged. Every class keeps an extension object so that fields it
 * does not declare survive a read-then-write round trip.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace PRITANIA {
    /// <summary>
    /// Item record whose six members are all IsRequired, so each serialization writes every one of
    /// them, even when a value is zero.
    /// </summary>
    [Serializable, ProtoContract(Name="Renewableresources_items_info")]
    public class Renewableresources_items_info : IExtensible {
        private uint _renewable_grid;
        private RENEWZBLERESOURCES_TYPE _renewable_type;
        private ulong _renewable_time;
        private uint _renewable_iswatering;
        private uint _renewable_fruitnumber;
        private uint _renewable_harvestnumber;
        /// <summary>
        /// Stays null until protobuf-net, or a caller going through IExtensible, asks for it with
        /// createIfMissing true; during deserialization it stores unknown tags so that they are
        /// written back out later.
        /// </summary>
        private IExtension extensionObject;

        /// <summary>
        /// TwosComplement on an unsigned integer gives a plain varint, so a grid of 300 is sent as
        /// the key byte 0x08 followed by 0xAC 0x02; larger values take more bytes.
        /// </summary>
        [ProtoMember(1, IsRequired=true, Name="renewable_grid", DataFormat=DataFormat.TwosComplement)]
        public uint renewable_grid {
            get { return this._renewable_grid; }
            set { this._renewable_grid = value; }
        }

        /// <summary>
        /// An enum is written as its underlying integer in varint form, so renumbering members of
        /// RENEWZBLERESOURCES_TYPE changes what existing peers decode.
        /// </summary>
        [ProtoMember(2, IsRequired=true, Name="renewable_type", DataFormat=DataFormat.TwosComplement)]
        public RENEWZBLERESOURCES_TYPE renewable_type {
            get { return this._renewable_type; }
            set { this._renewable_type = value; }
        }

        /// <summary>
        /// A ulong varint takes one to ten bytes; values at or above 2^63 still encode, because no
        /// sign handling applies here.
        /// </summary>
        [ProtoMember(3, IsRequired=true, Name="renewable_time", DataFormat=DataFormat.TwosComplement)]
        public ulong renewable_time {
            get { return this._renewable_time; }
            set { this._renewable_time = value; }
        }

        [ProtoMember(4, IsRequired=true, Name="renewable_iswatering", DataFormat=DataFormat.TwosComplement)]
        public uint renewable_iswatering {
            get { return this._renewable_iswatering; }
            set { this._renewable_iswatering = value; }
        }

        [ProtoMember(5, IsRequired=true, Name="renewable_fruitnumber", DataFormat=DataFormat.TwosComplement)]
        public uint renewable_fruitnumber {
            get { return this._renewable_fruitnumber; }
            set { this._renewable_fruitnumber = value; }
        }

        [ProtoMember(6, IsRequired=true, Name="renewable_harvestnumber", DataFormat=DataFormat.TwosComplement)]
        public uint renewable_harvestnumber {
            get { return this._renewable_harvestnumber; }
            set { this._renewable_harvestnumber = value; }
        }
        /// <summary>
        /// This is an explicit interface implementation, so it is reachable only through an
        /// IExtensible reference; the field is passed by ref so that the helper can store the
        /// extension it creates.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Container whose only content is the repeated item list under tag 1.
    /// </summary>
    [Serializable, ProtoContract(Name="Renewableresources_info")]
    public class Renewableresources_info : IExtensible {
        private IExtension extensionObject;
        /// <summary>
        /// The list is readonly and created at construction, so it is never null; protobuf-net
        /// appends decoded items to this same instance, and deserializing into an object that
        /// already holds items therefore adds to them rather than replacing them.
        /// </summary>
        private readonly System.Collections.Generic.List<Renewableresources_items_info> _renewableresources_items_list = new System.Collections.Generic.List<Renewableresources_items_info>();
        /// <summary>
        /// This is a repeated field with no IsRequired: each element is written as a separate
        /// length-delimited sub-message under tag 1, and an empty list writes nothing and reads
        /// back as empty.
        /// </summary>
        [ProtoMember(1, Name="renewableresources_items_list", DataFormat=DataFormat.Default)]
        public System.Collections.Generic.List<Renewableresources_items_info> renewableresources_items_list {
            get { return this._renewableresources_items_list; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Request record with a required action type and grid plus two optional bool flags.
    /// </summary>
    [Serializable, ProtoContract(Name="Client_request_act_renewableresources_ticket")]
    public class Client_request_act_renewableresources_ticket : IExtensible {
        private RENEWZBLERESOURCES_ACTION_SEND_TYPE _renewable_actiontype;
        private uint _renewable_grid;
        private bool _use_diamond;
        private bool _frienderid;
        private IExtension extensionObject;
        [ProtoMember(1, IsRequired=true, Name="renewable_actiontype", DataFormat=DataFormat.TwosComplement)]
        public RENEWZBLERESOURCES_ACTION_SEND_TYPE renewable_actiontype {
            get { return this._renewable_actiontype; }
            set { this._renewable_actiontype = value; }
        }

        [ProtoMember(2, IsRequired=true, Name="renewable_grid", DataFormat=DataFormat.TwosComplement)]
        public uint renewable_grid {
            get { return this._renewable_grid; }
            set { this._renewable_grid = value; }
        }

        /// <summary>
        /// With IsRequired false and DefaultValue(false), a false value is left off the wire, so
        /// the receiver cannot tell a false that was sent from one that was absent; both read as
        /// false.
        /// </summary>
        [ProtoMember(3, IsRequired=false, Name="use_diamond", DataFormat=DataFormat.Default), DefaultValue(false)]
        public bool use_diamond {
            get { return this._use_diamond; }
            set { this._use_diamond = value; }
        }

        /// <summary>
        /// Declared as a bool and handled exactly like use_diamond: only true is written, as key
        /// 0x20 followed by 0x01.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="frienderid", DataFormat=DataFormat.Default), DefaultValue(false)]
        public bool frienderid {
            get { return this._frienderid; }
            set { this._frienderid = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Response carrying one required status value.
    /// </summary>
    [Serializable, ProtoContract(Name="Server_response_act_renewableresources_ticket")]
    public class Server_response_act_renewableresources_ticket : IExtensible {
        private RENEWZBLERESOURCES_ACT_RETURN_STATUS _status;
        private IExtension extensionObject;
        /// <summary>
        /// Because it is required, the status is written even when it is the enum's zero value, so
        /// the reader always receives an explicit code.
        /// </summary>
        [ProtoMember(1, IsRequired=true, Name="status", DataFormat=DataFormat.TwosComplement)]
        public RENEWZBLERESOURCES_ACT_RETURN_STATUS status {
            get { return this._status; }
            set { this._status = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Item pairing a grid index with a reward type; both are required, so both are always on the
    /// wire.
    /// </summary>
    [Serializable, ProtoContract(Name="Randomrewards_items_info")]
    public class Randomrewards_items_info : IExtensible {
        private uint _grid;
        private RANDOM_REWARDS_TYPE _type;
        private IExtension extensionObject;
        [ProtoMember(1, IsRequired=true, Name="grid", DataFormat=DataFormat.TwosComplement)]
        public uint grid {
            get { return this._grid; }
            set { this._grid = value; }
        }

        [ProtoMember(2, IsRequired=true, Name="type", DataFormat=DataFormat.TwosComplement)]
        public RANDOM_REWARDS_TYPE type {
            get { return this._type; }
            set { this._type = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Container holding the reward item list under tag 1 plus two required ulong times.
    /// </summary>
    [Serializable, ProtoContract(Name="Randomrewards_info")]
    public class Randomrewards_info : IExtensible {
        private ulong _big_time;
        private ulong _medium_time;
        private IExtension extensionObject;
        /// <summary>
        /// This list follows the same readonly, append-on-read pattern as the other containers, and
        /// no element is ever null unless a caller adds one.
        /// </summary>
        private readonly System.Collections.Generic.List<Randomrewards_items_info> _items_list = new System.Collections.Generic.List<Randomrewards_items_info>();
        [ProtoMember(1, Name="items_list", DataFormat=DataFormat.Default)]
        public System.Collections.Generic.List<Randomrewards_items_info> items_list {
            get { return this._items_list; }
        }

        /// <summary>
        /// Required, so a zero time is still written as key 0x10 followed by 0x00.
        /// </summary>
        [ProtoMember(2, IsRequired=true, Name="big_time", DataFormat=DataFormat.TwosComplement)]
        public ulong big_time {
            get { return this._big_time; }
            set { this._big_time = value; }
        }

        [ProtoMember(3, IsRequired=true, Name="medium_time", DataFormat=DataFormat.TwosComplement)]
        public ulong medium_time {
            get { return this._medium_time; }
            set { this._medium_time = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Request that carries a type and a grid, plus the same two time fields found in
    /// Randomrewards_info, but here those times are optional.
    /// </summary>
    [Serializable, ProtoContract(Name="Client_request_act_randomrewards_ticket")]
    public class Client_request_act_randomrewards_ticket : IExtensible {
        private RANDOM_REWARDS_TYPE _type;
        private uint _grid;
        private ulong _big_time;
        private ulong _medium_time;
        private IExtension extensionObject;
        [ProtoMember(1, IsRequired=true, Name="type", DataFormat=DataFormat.TwosComplement)]
        public RANDOM_REWARDS_TYPE type {
            get { return this._type; }
            set { this._type = value; }
        }

        [ProtoMember(2, IsRequired=true, Name="grid", DataFormat=DataFormat.TwosComplement)]
        public uint grid {
            get { return this._grid; }
            set { this._grid = value; }
        }

        /// <summary>
        /// Because of DefaultValue(default(ulong)), zero is omitted: a big_time of 0 adds no bytes,
        /// while 1 adds 0x18 0x01; a missing field reads back as 0.
        /// </summary>
        [ProtoMember(3, IsRequired=false, Name="big_time", DataFormat=DataFormat.TwosComplement), DefaultValue(default(ulong))]
        public ulong big_time {
            get { return this._big_time; }
            set { this._big_time = value; }
        }

        /// <summary>
        /// Same omission rule as big_time, under tag 4.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="medium_time", DataFormat=DataFormat.TwosComplement), DefaultValue(default(ulong))]
        public ulong medium_time {
            get { return this._medium_time; }
            set { this._medium_time = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Response carrying one required status from RANDOM_REWARDS_ACT_RETURN_STATUS.
    /// </summary>
    [Serializable, ProtoContract(Name="Server_response_act_randomrewards_ticket")]
    public class Server_response_act_randomrewards_ticket : IExtensible {
        private RANDOM_REWARDS_ACT_RETURN_STATUS _status;
        private IExtension extensionObject;
        [ProtoMember(1, IsRequired=true, Name="status", DataFormat=DataFormat.TwosComplement)]
        public RANDOM_REWARDS_ACT_RETURN_STATUS status {
            get { return this._status; }
            set { this._status = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Item with three required members (grid, type, is_required_help) and five optional helper
    /// fields that are written only when they differ from their defaults.
    /// </summary>
    [Serializable, ProtoContract(Name="Highorder_items_info")]
    public class Highorder_items_info : IExtensible {
        private uint _grid;
        private HIGH_ORDER_BOX_TYPE _type;
        private bool _is_required_help;
        private uint _helper_id;
        /// <summary>
        /// The initializer matches DefaultValue(""), so an object whose helper_url is never set
        /// serializes without this field instead of holding null.
        /// </summary>
        private string _helper_url = string.Empty;
        private uint _helper_icon;
        /// <summary>
        /// Follows the same initializer-matches-default rule as helper_url.
        /// </summary>
        private string _helper_name = string.Empty;
        private bool _thanks_flag;
        private IExtension extensionObject;
        [ProtoMember(1, IsRequired=true, Name="grid", DataFormat=DataFormat.TwosComplement)]
        public uint grid {
            get { return this._grid; }
            set { this._grid = value; }
        }

        [ProtoMember(2, IsRequired=true, Name="type", DataFormat=DataFormat.TwosComplement)]
        public HIGH_ORDER_BOX_TYPE type {
            get { return this._type; }
            set { this._type = value; }
        }

        /// <summary>
        /// A bool in Default format is a varint of 0 or 1; because it is required, false is still
        /// written.
        /// </summary>
        [ProtoMember(3, IsRequired=true, Name="is_required_help", DataFormat=DataFormat.Default)]
        public bool is_required_help {
            get { return this._is_required_help; }
            set { this._is_required_help = value; }
        }

        /// <summary>
        /// Optional uint: zero is omitted and a missing field reads back as zero, so zero cannot be
        /// sent as a value distinct from absent.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="helper_id", DataFormat=DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint helper_id {
            get { return this._helper_id; }
            set { this._helper_id = value; }
        }

        [ProtoMember(5, IsRequired=false, Name="helper_url", DataFormat=DataFormat.Default), DefaultValue("")]
        public string helper_url {
            get { return this._helper_url; }
            set { this._helper_url = value; }
        }

        [ProtoMember(6, IsRequired=false, Name="helper_icon", DataFormat=DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint helper_icon {
            get { return this._helper_icon; }
            set { this._helper_icon = value; }
        }

        [ProtoMember(7, IsRequired=false, Name="helper_name", DataFormat=DataFormat.Default), DefaultValue("")]
        public string helper_name {
            get { return this._helper_name; }
            set { this._helper_name = value; }
        }

        /// <summary>
        /// Optional bool, so only true appears on the wire.
        /// </summary>
        [ProtoMember(8, IsRequired=false, Name="thanks_flag", DataFormat=DataFormat.Default), DefaultValue(false)]
        public bool thanks_flag {
            get { return this._thanks_flag; }
            set { this._thanks_flag = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Container for box_list plus order-level values; unlike the response type, status here is a
    /// plain uint and not an enum.
    /// </summary>
    [Serializable, ProtoContract(Name="Highorder_info")]
    public class Highorder_info : IExtensible {
        private uint _order_id;
        private uint _help_count;
        private uint _status;
        private ulong _expire_time;
        private uint _last_is_finish;
        private uint _count;
        private IExtension extensionObject;
        /// <summary>
        /// Readonly list that is never null; deserialization appends to it, so reuse a fresh
        /// instance when reading.
        /// </summary>
        private readonly System.Collections.Generic.List<Highorder_items_info> _box_list = new System.Collections.Generic.List<Highorder_items_info>();
        [ProtoMember(1, Name="box_list", DataFormat=DataFormat.Default)]
        public System.Collections.Generic.List<Highorder_items_info> box_list {
            get { return this._box_list; }
        }

        /// <summary>
        /// Together with help_count and status, this is required and always written; the three
        /// optional fields that follow are omitted when they are zero.
        /// </summary>
        [ProtoMember(2, IsRequired=true, Name="order_id", DataFormat=DataFormat.TwosComplement)]
        public uint order_id {
            get { return this._order_id; }
            set { this._order_id = value; }
        }

        [ProtoMember(3, IsRequired=true, Name="help_count", DataFormat=DataFormat.TwosComplement)]
        public uint help_count {
            get { return this._help_count; }
            set { this._help_count = value; }
        }

        [ProtoMember(4, IsRequired=true, Name="status", DataFormat=DataFormat.TwosComplement)]
        public uint status {
            get { return this._status; }
            set { this._status = value; }
        }

        /// <summary>
        /// Optional ulong: zero means absent on the wire and reads back as zero.
        /// </summary>
        [ProtoMember(5, IsRequired=false, Name="expire_time", DataFormat=DataFormat.TwosComplement), DefaultValue(default(ulong))]
        public ulong expire_time {
            get { return this._expire_time; }
            set { this._expire_time = value; }
        }

        [ProtoMember(6, IsRequired=false, Name="last_is_finish", DataFormat=DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint last_is_finish {
            get { return this._last_is_finish; }
            set { this._last_is_finish = value; }
        }

        [ProtoMember(7, IsRequired=false, Name="count", DataFormat=DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint count {
            get { return this._count; }
            set { this._count = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Request in which only the action type is required; the other five fields are optional, so a
    /// message can carry any subset of them, and a zero grid, id or order reads the same as one
    /// that was never sent.
    /// </summary>
    [Serializable, ProtoContract(Name="Client_request_act_highorder_ticket")]
    public class Client_request_act_highorder_ticket : IExtensible {
        private HIGH_ORDER_ACTION_SEND_TYPE _highorder_actiontype;
        private uint _highorder_grid;
        private uint _friend_id;
        private uint _friend_help;
        private uint _order_id;
        private bool _use_diamond;
        private IExtension extensionObject;
        [ProtoMember(1, IsRequired=true, Name="highorder_actiontype", DataFormat=DataFormat.TwosComplement)]
        public HIGH_ORDER_ACTION_SEND_TYPE highorder_actiontype {
            get { return this._highorder_actiontype; }
            set { this._highorder_actiontype = value; }
        }

        /// <summary>
        /// A grid of 0 is dropped from the wire because it equals the default, so a receiver sees
        /// no highorder_grid field at all.
        /// </summary>
        [ProtoMember(2, IsRequired=false, Name="highorder_grid", DataFormat=DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint highorder_grid {
            get { return this._highorder_grid; }
            set { this._highorder_grid = value; }
        }

        [ProtoMember(3, IsRequired=false, Name="friend_id", DataFormat=DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint friend_id {
            get { return this._friend_id; }
            set { this._friend_id = value; }
        }

        [ProtoMember(4, IsRequired=false, Name="friend_help", DataFormat=DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint friend_help {
            get { return this._friend_help; }
            set { this._friend_help = value; }
        }

        [ProtoMember(5, IsRequired=false, Name="order_id", DataFormat=DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint order_id {
            get { return this._order_id; }
            set { this._order_id = value; }
        }

        /// <summary>
        /// Optional flag, written only when true, as key 0x30 followed by 0x01.
        /// </summary>
        [ProtoMember(6, IsRequired=false, Name="use_diamond", DataFormat=DataFormat.Default), DefaultValue(false)]
        public bool use_diamond {
            get { return this._use_diamond; }
            set { this._use_diamond = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Response carrying one required HIGH_ORDER_ACT_RETURN_STATUS.
    /// </summary>
    [Serializable, ProtoContract(Name="Server_response_act_highorder_ticket")]
    public class Server_response_act_highorder_ticket : IExtensible {
        private HIGH_ORDER_ACT_RETURN_STATUS _status;
        private IExtension extensionObject;
        [ProtoMember(1, IsRequired=true, Name="status", DataFormat=DataFormat.TwosComplement)]
        public HIGH_ORDER_ACT_RETURN_STATUS status {
            get { return this._status; }
            set { this._status = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Item record with five required members, so every field, including zero ids and times, is
    /// always serialized.
    /// </summary>
    [Serializable, ProtoContract(Name="Balck_shop_items_info")]
    public class Balck_shop_items_info : IExtensible {
        private BLACK_SHOP_TYPE _shop_type;
        private uint _shop_grid;
        private uint _shop_onlyid;
        /// <summary>
        /// A ulong varint, as with the other time fields; every value from 0 to ulong.MaxValue
        /// round-trips.
        /// </summary>
        private ulong _shop_time;
        private uint _shop_orderid;
        private IExtension extensionObject;
        [ProtoMember(1, IsRequired=true, Name="shop_type", DataFormat=DataFormat.TwosComplement)]
        public BLACK_SHOP_TYPE shop_type {
            get { return this._shop_type; }
            set { this._shop_type = value; }
        }

        [ProtoMember(2, IsRequired=true, Name="shop_grid", DataFormat=DataFormat.TwosComplement)]
        public uint shop_grid {
            get { return this._shop_grid; }
            set { this._shop_grid = value; }
        }

        [ProtoMember(3, IsRequired=true, Name="shop_onlyid", DataFormat=DataFormat.TwosComplement)]
        public uint shop_onlyid {
            get { return this._shop_onlyid; }
            set { this._shop_onlyid = value; }
        }

        [ProtoMember(4, IsRequired=true, Name="shop_time", DataFormat=DataFormat.TwosComplement)]
        public ulong shop_time {
            get { return this._shop_time; }
            set { this._shop_time = value; }
        }

        [ProtoMember(5, IsRequired=true, Name="shop_orderid", DataFormat=DataFormat.TwosComplement)]
        public uint shop_orderid {
            get { return this._shop_orderid; }
            set { this._shop_orderid = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Container holding only the item list under tag 1.
    /// </summary>
    [Serializable, ProtoContract(Name="Balck_shop_info")]
    public class Balck_shop_info : IExtensible {
        private IExtension extensionObject;
        /// <summary>
        /// This list is readonly and never null; decoded items are appended to whatever it already
        /// holds.
        /// </summary>
        private readonly System.Collections.Generic.List<Balck_shop_items_info> _balck_shop_items_list = new System.Collections.Generic.List<Balck_shop_items_info>();
        [ProtoMember(1, Name="balck_shop_items_list", DataFormat=DataFormat.Default)]
        public System.Collections.Generic.List<Balck_shop_items_info> balck_shop_items_list {
            get { return this._balck_shop_items_list; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Request with a required action type and id; the order id and use_diamond flag are optional
    /// and are omitted when they are 0 or false.
    /// </summary>
    [Serializable, ProtoContract(Name="Client_request_act_balck_shop_ticket")]
    public class Client_request_act_balck_shop_ticket : IExtensible {
        private BLACK_SHOP_ACTION_SEND_TYPE _balck_shop_actiontype;
        private uint _balck_shop_id;
        private uint _balck_shop_orderid;
        private bool _use_diamond;
        private IExtension extensionObject;
        [ProtoMember(1, IsRequired=true, Name="balck_shop_actiontype", DataFormat=DataFormat.TwosComplement)]
        public BLACK_SHOP_ACTION_SEND_TYPE balck_shop_actiontype {
            get { return this._balck_shop_actiontype; }
            set { this._balck_shop_actiontype = value; }
        }

        [ProtoMember(2, IsRequired=true, Name="balck_shop_id", DataFormat=DataFormat.TwosComplement)]
        public uint balck_shop_id {
            get { return this._balck_shop_id; }
            set { this._balck_shop_id = value; }
        }

        /// <summary>
        /// Zero is indistinguishable from absent here, because the default is written as nothing
        /// and read back as 0.
        /// </summary>
        [ProtoMember(3, IsRequired=false, Name="balck_shop_orderid", DataFormat=DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint balck_shop_orderid {
            get { return this._balck_shop_orderid; }
            set { this._balck_shop_orderid = value; }
        }

        [ProtoMember(4, IsRequired=false, Name="use_diamond", DataFormat=DataFormat.Default), DefaultValue(false)]
        public bool use_diamond {
            get { return this._use_diamond; }
            set { this._use_diamond = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Response carrying one required BLACK_SHOP_ACT_RETURN_STATUS.
    /// </summary>
    [Serializable, ProtoContract(Name="Server_response_act_balck_shop_ticket")]
    public class Server_response_act_balck_shop_ticket : IExtensible {
        private BLACK_SHOP_ACT_RETURN_STATUS _status;
        private IExtension extensionObject;
        [ProtoMember(1, IsRequired=true, Name="status", DataFormat=DataFormat.TwosComplement)]
        public BLACK_SHOP_ACT_RETURN_STATUS status {
            get { return this._status; }
            set { this._status = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Record with eight required members followed by three optional ones (active_flag, task_score,
    /// thumbs_up) that are written only when they are non-default.
    /// </summary>
    [Serializable, ProtoContract(Name="Friends_module_items_info")]
    public class Friends_module_items_info : IExtensible {
        private uint _user_id;
        /// <summary>
        /// These string fields have no initializer, so they start null, unlike the string fields of
        /// Highorder_items_info, which start empty.
        /// </summary>
        private string _facebook_id;
        private string _icon_link;
        private uint _level;
        private ulong _help_state;
        private ulong _trans_state;
        private string _name;
        private ulong _flourish;
        private bool _active_flag;
        private uint _task_score;
        private uint _thumbs_up;
        private IExtension extensionObject;
        /// <summary>
        /// Required varint under tag 1; a user_id of 0 is still written, as 0x08 0x00.
        /// </summary>
        [ProtoMember(1, IsRequired=true, Name="user_id", DataFormat=DataFormat.TwosComplement)]
        public uint user_id {
            get { return this._user_id; }
            set { this._user_id = value; }
        }

        /// <summary>
        /// Strings in Default format are UTF-8 and length-prefixed; because this one is required,
        /// it is expected on every message.
        /// </summary>
        [ProtoMember(2, IsRequired=true, Name="facebook_id", DataFormat=DataFormat.Default)]
        public string facebook_id {
            get { return this._facebook_id; }
            set { this._facebook_id = value; }
        }

        [ProtoMember(3, IsRequired=true, Name="icon_link", DataFormat=DataFormat.Default)]
        public string icon_link {
            get { return this._icon_link; }
            set { this._icon_link = value; }
        }

        [ProtoMember(4, IsRequired=true, Name="level", DataFormat=DataFormat.TwosComplement)]
        public uint level {
            get { return this._level; }
            set { this._level = value; }
        }

        /// <summary>
        /// help_state and trans_state are both ulong varints; their contents have no meaning inside
        /// this class.
        /// </summary>
        [ProtoMember(5, IsRequired=true, Name="help_state", DataFormat=DataFormat.TwosComplement)]
        public ulong help_state {
            get { return this._help_state; }
            set { this._help_state = value; }
        }

        [ProtoMember(6, IsRequired=true, Name="trans_state", DataFormat=DataFormat.TwosComplement)]
        public ulong trans_state {
            get { return this._trans_state; }
            set { this._trans_state = value; }
        }

        [ProtoMember(7, IsRequired=true, Name="name", DataFormat=DataFormat.Default)]
        public string name {
            get { return this._name; }
            set { this._name = value; }
        }

        /// <summary>
        /// Required ulong, written even when zero.
        /// </summary>
        [ProtoMember(8, IsRequired=true, Name="flourish", DataFormat=DataFormat.TwosComplement)]
        public ulong flourish {
            get { return this._flourish; }
            set { this._flourish = value; }
        }

        /// <summary>
        /// Optional bool, so false is left off the wire and a missing field reads back as false.
        /// </summary>
        [ProtoMember(9, IsRequired=false, Name="active_flag", DataFormat=DataFormat.Default), DefaultValue(false)]
        public bool active_flag {
            get { return this._active_flag; }
            set { this._active_flag = value; }
        }

        /// <summary>
        /// Optional; zero is omitted.
        /// </summary>
        [ProtoMember(10, IsRequired=false, Name="task_score", DataFormat=DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint task_score {
            get { return this._task_score; }
            set { this._task_score = value; }
        }

        /// <summary>
        /// Optional; zero is omitted, and a missing field reads back as 0.
        /// </summary>
        [ProtoMember(11, IsRequired=false, Name="thumbs_up", DataFormat=DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint thumbs_up {
            get { return this._thumbs_up; }
            set { this._thumbs_up = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

}
