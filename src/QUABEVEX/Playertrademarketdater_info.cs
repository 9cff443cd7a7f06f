/*
 * Declares protobuf-net contracts for a trade market and a port-of-entry feature. They cover slot
 * entries, a snapshot reply that nests per-user lists of ticket entries plus a trader record,
 * client requests that act on a slot, buy from another user or ask for that user's tickets, and
 * server replies that carry a status enum. None of the classes has logic beyond plain get and set.
 * protobuf-net reads and writes them by tag number, so wire compatibility rests on the tags and
 * not on the property names. Each class keeps unrecognised fields in a lazily created extension
 * object, so those fields survive re-serialization.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace QUABEVEX
{
    /// <summary>
    /// One market slot entry. act_type is required and always written. The four uint fields are
    /// optional with a zero default, so protobuf-net omits any that equal zero, and a reader gets
    /// zero back for them.
    /// </summary>
    [Serializable, ProtoContract(Name = @"Playertrademarketdater_items_info")]
    public class Playertrademarketdater_items_info : IExtensible
    {
        [ProtoMember(1, IsRequired = true, Name = @"act_type", DataFormat = DataFormat.TwosComplement)]
        public QUABEVEX.PORTOFENTRY_BOX_STATUS act_type
        {
            get { return this._act_type; }
            set { this._act_type = value; }
        }
        private QUABEVEX.PORTOFENTRY_BOX_STATUS _act_type;
        
        /// <summary>
        /// Because the DefaultValue is 0, a position of 0 is never put on the wire, and after
        /// reading it cannot be told apart from an absent value.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"trademarket_postion", DataFormat = DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint trademarket_postion
        {
            get { return this._trademarket_postion; }
            set { this._trademarket_postion = value; }
        }
        /// <summary>
        /// The initializer matches the DefaultValue, so a freshly built object and a message with
        /// the field omitted hold the same value.
        /// </summary>
        private uint _trademarket_postion = default(uint);
        
        [ProtoMember(3, IsRequired = false, Name = @"trademarket_goodsId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint trademarket_goodsId
        {
            get { return this._trademarket_goodsId; }
            set { this._trademarket_goodsId = value; }
        }
        private uint _trademarket_goodsId = default(uint);
        
        [ProtoMember(4, IsRequired = false, Name = @"trademarket_goodsmount", DataFormat = DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint trademarket_goodsmount
        {
            get { return this._trademarket_goodsmount; }
            set { this._trademarket_goodsmount = value; }
        }
        private uint _trademarket_goodsmount = default(uint);
        
        /// <summary>
        /// Encoded as an unsigned varint: a price up to 127 takes one byte, and the full uint range
        /// takes at most five.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name = @"trademarket_unitprice", DataFormat = DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint trademarket_unitprice
        {
            get { return this._trademarket_unitprice; }
            set { this._trademarket_unitprice = value; }
        }
        private uint _trademarket_unitprice = default(uint);
        private IExtension extensionObject;
        #region IExtensible Members
        /// <summary>
        /// Explicit interface implementation, so it is reachable only through an IExtensible
        /// reference. Extensible.GetExtensionObject creates the store on first request when
        /// createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
}
namespace QUABEVEX
{
    /// <summary>
    /// Carries the same slot data as Playertrademarketdater_items_info, but with tags 1 and 2
    /// swapped (position first, act_type second) and four more optional fields. Bytes written by
    /// one of these classes therefore cannot be read as the other without mixing up those two tags.
    /// </summary>
    [Serializable, ProtoContract(Name = @"Playertrademarketdater_self_items_info")]
    public class Playertrademarketdater_self_items_info : IExtensible
    {
        /// <summary>
        /// Required here, so a zero position is still written, unlike the optional position in the
        /// items message.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"trademarket_postion", DataFormat = DataFormat.TwosComplement)]
        public uint trademarket_postion
        {
            get { return this._trademarket_postion; }
            set { this._trademarket_postion = value; }
        }
        private uint _trademarket_postion;
        
        [ProtoMember(2, IsRequired = true, Name = @"act_type", DataFormat = DataFormat.TwosComplement)]
        public QUABEVEX.PORTOFENTRY_BOX_STATUS act_type
        {
            get { return this._act_type; }
            set { this._act_type = value; }
        }
        private QUABEVEX.PORTOFENTRY_BOX_STATUS _act_type;
        
        [ProtoMember(3, IsRequired = false, Name = @"trademarket_goodsId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint trademarket_goodsId
        {
            get { return this._trademarket_goodsId; }
            set { this._trademarket_goodsId = value; }
        }
        private uint _trademarket_goodsId = default(uint);
        
        /// <summary>
        /// The Name casing differs from the items message's goodsmount; the binary format depends
        /// only on tag number 4.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"trademarket_goodsMount", DataFormat = DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint trademarket_goodsMount
        {
            get { return this._trademarket_goodsMount; }
            set { this._trademarket_goodsMount = value; }
        }
        private uint _trademarket_goodsMount = default(uint);
        
        [ProtoMember(5, IsRequired = false, Name = @"trademarket_unitPrice", DataFormat = DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint trademarket_unitPrice
        {
            get { return this._trademarket_unitPrice; }
            set { this._trademarket_unitPrice = value; }
        }
        private uint _trademarket_unitPrice = default(uint);
        
        /// <summary>
        /// Stored as a 32-bit unsigned value, unlike the ulong time fields in Trader_info and
        /// User_trademarket_ticket_info.
        /// </summary>
        [ProtoMember(6, IsRequired = false, Name = @"trademarket_time", DataFormat = DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint trademarket_time
        {
            get { return this._trademarket_time; }
            set { this._trademarket_time = value; }
        }
        private uint _trademarket_time = default(uint);
        
        /// <summary>
        /// Carried as a uint varint under tag 7, not as a length-prefixed string, so the value on
        /// the wire is a number.
        /// </summary>
        [ProtoMember(7, IsRequired = false, Name = @"trademarket_buyplayer_name", DataFormat = DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint trademarket_buyplayer_name
        {
            get { return this._trademarket_buyplayer_name; }
            set { this._trademarket_buyplayer_name = value; }
        }
        private uint _trademarket_buyplayer_name = default(uint);
        
        [ProtoMember(8, IsRequired = false, Name = @"trademarket_player_icon", DataFormat = DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint trademarket_player_icon
        {
            get { return this._trademarket_player_icon; }
            set { this._trademarket_player_icon = value; }
        }
        private uint _trademarket_player_icon = default(uint);
        
        /// <summary>
        /// Also a uint varint. Like the other optional fields in this class, it is skipped on write
        /// when it is zero.
        /// </summary>
        [ProtoMember(9, IsRequired = false, Name = @"trademarket_player_fackbooknamelink", DataFormat = DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint trademarket_player_fackbooknamelink
        {
            get { return this._trademarket_player_fackbooknamelink; }
            set { this._trademarket_player_fackbooknamelink = value; }
        }
        private uint _trademarket_player_fackbooknamelink = default(uint);
        private IExtension extensionObject;
        #region IExtensible Members
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
}
namespace QUABEVEX
{
    /// <summary>
    /// Wraps one self-items entry under tag 1. The member holds a single nested message, encoded
    /// length-prefixed, not a collection.
    /// </summary>
    [Serializable, ProtoContract(Name = @"Trademarket_info")]
    public class Trademarket_info : IExtensible
    {
        /// <summary>
        /// The backing field starts null and nothing here creates a default instance, so the entry
        /// exists only once a caller or the deserializer assigns one.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"playertrademarketdater_self_items_list", DataFormat = DataFormat.Default)]
        public QUABEVEX.Playertrademarketdater_self_items_info playertrademarketdater_self_items_list
        {
            get { return this._playertrademarketdater_self_items_list; }
            set { this._playertrademarketdater_self_items_list = value; }
        }
        private QUABEVEX.Playertrademarketdater_self_items_info _playertrademarketdater_self_items_list;
        private IExtension extensionObject;
        #region IExtensible Members
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
}
namespace QUABEVEX
{
    /// <summary>
    /// Notification about one box position. Every field is optional with a zero or empty default,
    /// so reading an empty message yields zeros and empty strings.
    /// </summary>
    [Serializable, ProtoContract(Name = @"Notify_Transaction_Box_Message")]
    public class Notify_Transaction_Box_Message : IExtensible
    {
        /// <summary>
        /// A signed int with TwosComplement: a negative value is sign-extended to 64 bits and takes
        /// ten bytes on the wire, while 0 to 127 take one byte.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"position", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int position
        {
            get { return this._position; }
            set { this._position = value; }
        }
        private int _position = default(int);
        
        /// <summary>
        /// An empty buyer_name equals the DefaultValue and is not written, so a reader sees
        /// string.Empty for both an empty name and a missing one.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"buyer_name", DataFormat = DataFormat.Default), DefaultValue("")]
        public string buyer_name
        {
            get { return this._buyer_name; }
            set { this._buyer_name = value; }
        }
        /// <summary>
        /// Starts as string.Empty to match DefaultValue(""), so an unread field is empty rather
        /// than null.
        /// </summary>
        private string _buyer_name = string.Empty;
        
        [ProtoMember(3, IsRequired = false, Name = @"icon_url", DataFormat = DataFormat.Default), DefaultValue("")]
        public string icon_url
        {
            get { return this._icon_url; }
            set { this._icon_url = value; }
        }
        private string _icon_url = string.Empty;
        
        [ProtoMember(4, IsRequired = false, Name = @"icon_index", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int icon_index
        {
            get { return this._icon_index; }
            set { this._icon_index = value; }
        }
        private int _icon_index = default(int);
        
        /// <summary>
        /// Declared as int, while User_trademarket_list and the request messages carry user_id as
        /// uint, so ids above int.MaxValue cannot be held in this message.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name = @"user_id", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int user_id
        {
            get { return this._user_id; }
            set { this._user_id = value; }
        }
        private int _user_id = default(int);
        private IExtension extensionObject;
        #region IExtensible Members
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
}
namespace QUABEVEX
{
    /// <summary>
    /// Trader state with all three fields required, so each one is written even when it is zero or
    /// the enum's zero value.
    /// </summary>
    [Serializable, ProtoContract(Name = @"Trader_info")]
    public class Trader_info : IExtensible
    {
        /// <summary>
        /// A ulong varint: any value up to 2^64-1 fits and takes at most ten bytes. This class does
        /// not define what unit the number is in.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"finish_time", DataFormat = DataFormat.TwosComplement)]
        public ulong finish_time
        {
            get { return this._finish_time; }
            set { this._finish_time = value; }
        }
        private ulong _finish_time;
        
        [ProtoMember(2, IsRequired = true, Name = @"find_product_id", DataFormat = DataFormat.TwosComplement)]
        public uint find_product_id
        {
            get { return this._find_product_id; }
            set { this._find_product_id = value; }
        }
        private uint _find_product_id;
        
        /// <summary>
        /// The enum is written as its underlying integer under tag 3, and protobuf-net maps that
        /// number back to NPC_ACT_STATE on read.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"status", DataFormat = DataFormat.TwosComplement)]
        public QUABEVEX.NPC_ACT_STATE status
        {
            get { return this._status; }
            set { this._status = value; }
        }
        private QUABEVEX.NPC_ACT_STATE _status;
        private IExtension extensionObject;
        #region IExtensible Members
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
}
namespace QUABEVEX
{
    /// <summary>
    /// Snapshot reply holding a status, a list refresh time, the per-user listings and one trader
    /// record. Nesting runs from this class to User_trademarket_list to
    /// User_trademarket_ticket_info, and each level is a repeated field of length-prefixed
    /// sub-messages.
    /// </summary>
    [Serializable, ProtoContract(Name = @"Playertrademarketdater_info")]
    public class Playertrademarketdater_info : IExtensible
    {
        [ProtoMember(1, IsRequired = true, Name = @"status", DataFormat = DataFormat.TwosComplement)]
        public TRADEMARKET_ACT_RETURN_STATUS status
        {
            get { return this._status; }
            set { this._status = value; }
        }
        private TRADEMARKET_ACT_RETURN_STATUS _status;
        
        [ProtoMember(2, IsRequired = true, Name = @"list_refresh_time", DataFormat = DataFormat.TwosComplement)]
        public ulong list_refresh_time
        {
            get { return this._list_refresh_time; }
            set { this._list_refresh_time = value; }
        }
        private ulong _list_refresh_time;
        
        /// <summary>
        /// Readonly and created eagerly, so the list is never null. protobuf-net adds decoded
        /// entries to this same instance, so deserializing into an object that already has entries
        /// appends to them.
        /// </summary>
        private readonly List<User_trademarket_list> _list = new List<User_trademarket_list>();
        /// <summary>
        /// A repeated field with no IsRequired: it writes one tag-3 record per entry in list order,
        /// and an empty list writes nothing.
        /// </summary>
        [ProtoMember(3, Name = @"list", DataFormat = DataFormat.Default)]
        public List<User_trademarket_list> list
        {
            get { return this._list; }
        }

        /// <summary>
        /// A required nested message. _trader starts null, and nothing in this class creates one.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = @"trader", DataFormat = DataFormat.Default)]
        public QUABEVEX.Trader_info trader
        {
            get { return this._trader; }
            set { this._trader = value; }
        }
        private QUABEVEX.Trader_info _trader;
        private IExtension extensionObject;
        #region IExtensible Members
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
}
namespace QUABEVEX
{
    /// <summary>
    /// One seller's entry: identity fields plus that seller's tickets. Its required string fields
    /// start as null, unlike the optional strings elsewhere here, which start as string.Empty.
    /// </summary>
    [Serializable, ProtoContract(Name = @"User_trademarket_list")]
    public class User_trademarket_list : IExtensible
    {
        [ProtoMember(1, IsRequired = true, Name = @"user_id", DataFormat = DataFormat.TwosComplement)]
        public uint user_id
        {
            get { return this._user_id; }
            set { this._user_id = value; }
        }
        private uint _user_id;
        
        /// <summary>
        /// Required, so it is written on every serialization, including when the name is an empty
        /// string.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return this._name; }
            set { this._name = value; }
        }
        private string _name;
        
        [ProtoMember(3, IsRequired = true, Name = @"facebook_icon", DataFormat = DataFormat.Default)]
        public string facebook_icon
        {
            get { return this._facebook_icon; }
            set { this._facebook_icon = value; }
        }
        private string _facebook_icon;
        
        [ProtoMember(4, IsRequired = true, Name = @"icon_index", DataFormat = DataFormat.TwosComplement)]
        public uint icon_index
        {
            get { return this._icon_index; }
            set { this._icon_index = value; }
        }
        private uint _icon_index;
        
        /// <summary>
        /// Follows the same eager readonly pattern as the outer list: it is never null and is
        /// filled in place on read.
        /// </summary>
        private readonly List<User_trademarket_ticket_info> _list = new List<User_trademarket_ticket_info>();
        [ProtoMember(5, Name = @"list", DataFormat = DataFormat.Default)]
        public List<User_trademarket_ticket_info> list
        {
            get { return this._list; }
        }

        private IExtension extensionObject;
        #region IExtensible Members
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
}
namespace QUABEVEX
{
    /// <summary>
    /// Full state of one listed product. All ten fields are required, so zero values and the enum's
    /// zero value are written explicitly rather than skipped.
    /// </summary>
    [Serializable, ProtoContract(Name = @"User_trademarket_ticket_info")]
    public class User_trademarket_ticket_info : IExtensible
    {
        [ProtoMember(1, IsRequired = true, Name = @"position", DataFormat = DataFormat.TwosComplement)]
        public uint position
        {
            get { return this._position; }
            set { this._position = value; }
        }
        private uint _position;
        
        [ProtoMember(2, IsRequired = true, Name = @"status", DataFormat = DataFormat.TwosComplement)]
        public QUABEVEX.COMMODITY_STATUS status
        {
            get { return this._status; }
            set { this._status = value; }
        }
        private QUABEVEX.COMMODITY_STATUS _status;
        
        [ProtoMember(3, IsRequired = true, Name = @"product_id", DataFormat = DataFormat.TwosComplement)]
        public uint product_id
        {
            get { return this._product_id; }
            set { this._product_id = value; }
        }
        private uint _product_id;
        
        [ProtoMember(4, IsRequired = true, Name = @"product_count", DataFormat = DataFormat.TwosComplement)]
        public uint product_count
        {
            get { return this._product_count; }
            set { this._product_count = value; }
        }
        private uint _product_count;
        
        /// <summary>
        /// price and product_count are separate uint fields and no total is computed here. Their
        /// product can exceed uint.MaxValue: for example, 70000 × 70000 = 4,900,000,000, which is
        /// above 4,294,967,295.
        /// </summary>
        [ProtoMember(5, IsRequired = true, Name = @"price", DataFormat = DataFormat.TwosComplement)]
        public uint price
        {
            get { return this._price; }
            set { this._price = value; }
        }
        private uint _price;
        
        /// <summary>
        /// time is a ulong here, while Playertrademarketdater_self_items_info carries its
        /// trademarket_time as uint.
        /// </summary>
        [ProtoMember(6, IsRequired = true, Name = @"time", DataFormat = DataFormat.TwosComplement)]
        public ulong time
        {
            get { return this._time; }
            set { this._time = value; }
        }
        private ulong _time;
        
        [ProtoMember(7, IsRequired = true, Name = @"buyer_name", DataFormat = DataFormat.Default)]
        public string buyer_name
        {
            get { return this._buyer_name; }
            set { this._buyer_name = value; }
        }
        private string _buyer_name;
        
        /// <summary>
        /// buyer_icon is a uint varint, while buyer_facebook_id after it is a length-prefixed
        /// string.
        /// </summary>
        [ProtoMember(8, IsRequired = true, Name = @"buyer_icon", DataFormat = DataFormat.TwosComplement)]
        public uint buyer_icon
        {
            get { return this._buyer_icon; }
            set { this._buyer_icon = value; }
        }
        private uint _buyer_icon;
        
        [ProtoMember(9, IsRequired = true, Name = @"buyer_facebook_id", DataFormat = DataFormat.Default)]
        public string buyer_facebook_id
        {
            get { return this._buyer_facebook_id; }
            set { this._buyer_facebook_id = value; }
        }
        private string _buyer_facebook_id;
        
        [ProtoMember(10, IsRequired = true, Name = @"buyer_user_id", DataFormat = DataFormat.TwosComplement)]
        public uint buyer_user_id
        {
            get { return this._buyer_user_id; }
            set { this._buyer_user_id = value; }
        }
        private uint _buyer_user_id;
        private IExtension extensionObject;
        #region IExtensible Members
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
}
namespace QUABEVEX
{
    /// <summary>
    /// A ticket list with owner name and icon data. Unlike User_trademarket_list, the list comes
    /// first at tag 1, the name, icon and index are optional with empty or zero defaults, and there
    /// is no user_id.
    /// </summary>
    [Serializable, ProtoContract(Name = @"User_trademarket_ticket_data")]
    public class User_trademarket_ticket_data : IExtensible
    {
        private readonly List<User_trademarket_ticket_info> _list = new List<User_trademarket_ticket_info>();
        [ProtoMember(1, Name = @"list", DataFormat = DataFormat.Default)]
        public List<User_trademarket_ticket_info> list
        {
            get { return this._list; }
        }
  
        [ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default), DefaultValue("")]
        public string name
        {
            get { return this._name; }
            set { this._name = value; }
        }
        private string _name = string.Empty;
        
        [ProtoMember(3, IsRequired = false, Name = @"facebook_icon", DataFormat = DataFormat.Default), DefaultValue("")]
        public string facebook_icon
        {
            get { return this._facebook_icon; }
            set { this._facebook_icon = value; }
        }
        private string _facebook_icon = string.Empty;
        
        [ProtoMember(4, IsRequired = false, Name = @"icon_index", DataFormat = DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint icon_index
        {
            get { return this._icon_index; }
            set { this._icon_index = value; }
        }
        private uint _icon_index = default(uint);
        private IExtension extensionObject;
        #region IExtensible Members
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
}
namespace QUABEVEX
{
    /// <summary>
    /// A client action on one slot. act_type and position are always written; product_id,
    /// product_count and price go on the wire only when non-zero. A request that sets only act_type
    /// and position therefore encodes just those two fields.
    /// </summary>
    [Serializable, ProtoContract(Name = @"Client_request_act_trademarket_ticket")]
    public class Client_request_act_trademarket_ticket : IExtensible
    {
        [ProtoMember(1, IsRequired = true, Name = @"act_type", DataFormat = DataFormat.TwosComplement)]
        public QUABEVEX.TRADEMARKET_ACT_SEND_TYPE act_type
        {
            get { return this._act_type; }
            set { this._act_type = value; }
        }
        private QUABEVEX.TRADEMARKET_ACT_SEND_TYPE _act_type;
        
        /// <summary>
        /// position is a uint here and in the ticket entries, while Notify_Transaction_Box_Message
        /// uses int for its position.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"position", DataFormat = DataFormat.TwosComplement)]
        public uint position
        {
            get { return this._position; }
            set { this._position = value; }
        }
        private uint _position;
        
        [ProtoMember(3, IsRequired = false, Name = @"product_id", DataFormat = DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint product_id
        {
            get { return this._product_id; }
            set { this._product_id = value; }
        }
        private uint _product_id = default(uint);
        
        [ProtoMember(4, IsRequired = false, Name = @"product_count", DataFormat = DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint product_count
        {
            get { return this._product_count; }
            set { this._product_count = value; }
        }
        private uint _product_count = default(uint);
        
        [ProtoMember(5, IsRequired = false, Name = @"price", DataFormat = DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint price
        {
            get { return this._price; }
            set { this._price = value; }
        }
        private uint _price = default(uint);
        private IExtension extensionObject;
        #region IExtensible Members
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
}
namespace QUABEVEX
{
    /// <summary>
    /// A request holding only a required target user_id, so each instance writes exactly one field.
    /// </summary>
    [Serializable, ProtoContract(Name = @"Client_request_other_user_trademarket_ticket")]
    public class Client_request_other_user_trademarket_ticket : IExtensible
    {
        [ProtoMember(1, IsRequired = true, Name = @"user_id", DataFormat = DataFormat.TwosComplement)]
        public uint user_id
        {
            get { return this._user_id; }
            set { this._user_id = value; }
        }
        private uint _user_id;
        private IExtension extensionObject;
        #region IExtensible Members
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
}
namespace QUABEVEX
{
    /// <summary>
    /// A buy request that names the seller's user_id and slot position, both required. use_diamond
    /// is optional with default false.
    /// </summary>
    [Serializable, ProtoContract(Name = @"Client_request_buy_product")]
    public class Client_request_buy_product : IExtensible
    {
        [ProtoMember(1, IsRequired = true, Name = @"user_id", DataFormat = DataFormat.TwosComplement)]
        public uint user_id
        {
            get { return this._user_id; }
            set { this._user_id = value; }
        }
        private uint _user_id;
        
        [ProtoMember(2, IsRequired = true, Name = @"trademarket_postion", DataFormat = DataFormat.TwosComplement)]
        public uint trademarket_postion
        {
            get { return this._trademarket_postion; }
            set { this._trademarket_postion = value; }
        }
        private uint _trademarket_postion;
        
        /// <summary>
        /// Encoded as a one-byte varint. Since false is the DefaultValue, only true ever appears on
        /// the wire, and a reader gets false when the flag is absent.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"use_diamond", DataFormat = DataFormat.Default), DefaultValue(false)]
        public bool use_diamond
        {
            get { return this._use_diamond; }
            set { this._use_diamond = value; }
        }
        private bool _use_diamond = false;
        private IExtension extensionObject;
        #region IExtensible Members
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
}
namespace QUABEVEX
{
    /// <summary>
    /// A reply with one required status from the same TRADEMARKET_ACT_RETURN_STATUS enum used in
    /// Playertrademarketdater_info.
    /// </summary>
    [Serializable, ProtoContract(Name = @"Server_response_act_trademarket_ticket")]
    public class Server_response_act_trademarket_ticket : IExtensible
    {
        [ProtoMember(1, IsRequired = true, Name = @"status", DataFormat = DataFormat.TwosComplement)]
        public TRADEMARKET_ACT_RETURN_STATUS status
        {
            get { return this._status; }
            set { this._status = value; }
        }
        private TRADEMARKET_ACT_RETURN_STATUS _status;
        private IExtension extensionObject;
        #region IExtensible Members
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
}
namespace QUABEVEX
{
    /// <summary>
    /// A port-of-entry action: a required act_type plus an optional goods id and NPC time, each
    /// skipped on write when it is zero.
    /// </summary>
    [Serializable, ProtoContract(Name = @"Client_request_act_portofentry_ticket")]
    public class Client_request_act_portofentry_ticket : IExtensible
    {
        [ProtoMember(1, IsRequired = true, Name = @"act_type", DataFormat = DataFormat.TwosComplement)]
        public QUABEVEX.PORTOFENTRY_ACT_SEND_TYPE act_type
        {
            get { return this._act_type; }
            set { this._act_type = value; }
        }
        private QUABEVEX.PORTOFENTRY_ACT_SEND_TYPE _act_type;
        
        [ProtoMember(2, IsRequired = false, Name = @"portofentry_goodsid", DataFormat = DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint portofentry_goodsid
        {
            get { return this._portofentry_goodsid; }
            set { this._portofentry_goodsid = value; }
        }
        private uint _portofentry_goodsid = default(uint);
        
        /// <summary>
        /// portofentry_npc_time is a uint, narrower than the ulong finish_time in Trader_info.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"portofentry_npc_time", DataFormat = DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint portofentry_npc_time
        {
            get { return this._portofentry_npc_time; }
            set { this._portofentry_npc_time = value; }
        }
        private uint _portofentry_npc_time = default(uint);
        private IExtension extensionObject;
        #region IExtensible Members
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
}
namespace QUABEVEX
{
    /// <summary>
    /// A reply with one required PORTOFENTRY_ACT_RETURN_STATUS, written as a varint under tag 1
    /// even when it holds the enum's zero value.
    /// </summary>
    [Serializable, ProtoContract(Name = @"Server_response_act_portofentry_ticket")]
    public class Server_response_act_portofentry_ticket : IExtensible
    {
        [ProtoMember(1, IsRequired = true, Name = @"status", DataFormat = DataFormat.TwosComplement)]
        public PORTOFENTRY_ACT_RETURN_STATUS status
        {
            get { return this._status; }
            set { this._status = value; }
        }
        private PORTOFENTRY_ACT_RETURN_STATUS _status;
        private IExtension extensionObject;
        #region IExtensible Members
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
}
