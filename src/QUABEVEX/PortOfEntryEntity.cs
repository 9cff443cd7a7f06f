/*
 * Defines protobuf-net message contracts for daily reward tickets, town hall achievement records
 * and tickets, ship and box slots, activity goods, and port-of-entry entries with per-player
 * lists. Each class only holds data. protobuf-net reads the ProtoMember tags to write and read the
 * properties, and contracts nest inside each other: Intermediate_info holds ship entries, and each
 * ship entry holds box entries. Repeated fields are get-only lists created once per instance, so
 * deserialization fills the existing list rather than replacing it. Each class implements
 * IExtensible, so fields whose tags it does not map are kept and written back on the next
 * serialization. Every Server_response class carries only a required status enum.
 */
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;
namespace QUABEVEX
{
    /// <summary>
    /// Container for daily reward entries. Its only mapped field is the repeated tag 1, so an
    /// instance with an empty list and no extension data serializes to zero bytes.
    /// </summary>
    [ProtoContract(Name = @"Dailyreward_config")]
    [System.Serializable]
    public class Dailyreward_config : IExtensible
    {
        /// <summary>
        /// The field is readonly and has no setter, so protobuf-net adds each decoded element to
        /// this list. Deserializing into an instance that already holds items appends to them
        /// rather than clearing them first.
        /// </summary>
        private readonly List<Dailyreward_info> _dailyreward_info = new List<Dailyreward_info>();
        /// <summary>
        /// Each element goes on the wire as its own length-delimited record with key byte 0x0A
        /// (field 1, wire type 2), and list order is kept.
        /// </summary>
        [ProtoMember(1, Name = @"dailyreward_info", DataFormat = DataFormat.Default)]
        public List<Dailyreward_info> dailyreward_info
        {
            get { return _dailyreward_info; }
        }

        /// <summary>
        /// Holds the raw data of incoming fields whose tags this contract does not map. It stays
        /// null until protobuf-net requests it with createIfMissing set to true.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Explicit interface implementation. Extensible.GetExtensionObject creates the backing
        /// store lazily through the ref parameter, so only instances that actually meet unmapped
        /// fields allocate one.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Daily reward ticket payload with one optional day number.
    /// </summary>
    [ProtoContract(Name = @"Dailyreward_action_send_ticket")]
    [System.Serializable]
    public class Dailyreward_action_send_ticket : IExtensible
    {
        private uint _action_day;
        /// <summary>
        /// action_day is optional with a default of 0. protobuf-net skips writing it when it is 0,
        /// and a reader that finds no field leaves it at 0, so 0 and absent cannot be told apart. A
        /// value of 7 is written as 0x08 0x07.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"action_day", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint action_day
        {
            get { return _action_day; }
            set { _action_day = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Reply to the daily reward ticket, holding only a status.
    /// </summary>
    [ProtoContract(Name = @"Server_response_act_dailyreward_ticket")]
    [System.Serializable]
    public class Server_response_act_dailyreward_ticket : IExtensible
    {
        private DAILYREWARD_ACT_RETURN_STATUS _status;
        /// <summary>
        /// IsRequired true makes protobuf-net write the status even when its numeric value is 0, so
        /// the key always appears. The enum goes on the wire as its underlying integer in varint
        /// form.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"status", DataFormat = DataFormat.TwosComplement)]
        public DAILYREWARD_ACT_RETURN_STATUS status
        {
            get { return _status; }
            set { _status = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    /// <summary>
    /// One achievement record. All three fields are required, so each serialized record carries
    /// three varint fields even when they are zero.
    /// </summary>
    [ProtoContract(Name = @"Townhall_achievement_items_info")]
    [System.Serializable]
    public class Townhall_achievement_items_info : IExtensible
    {
        private uint _achievement_type;
        [ProtoMember(1, IsRequired = true, Name = @"achievement_type", DataFormat = DataFormat.TwosComplement)]
        public uint achievement_type
        {
            get { return _achievement_type; }
            set { _achievement_type = value; }
        }
        private uint _achievement_total_score;
        /// <summary>
        /// Worked encoding: a total score of 300 becomes key 0x10 (field 2, varint) followed by
        /// 0xAC 0x02. 300 is 2 × 128 + 44, so the low group 44 is written first with the
        /// continuation bit set (0x2C | 0x80), then the high group 2.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"achievement_total_score", DataFormat = DataFormat.TwosComplement)]
        public uint achievement_total_score
        {
            get { return _achievement_total_score; }
            set { _achievement_total_score = value; }
        }
        private uint _achievement_stage;
        /// <summary>
        /// Because the member is required, a stage of 0 is still written, as 0x18 0x00.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"achievement_stage", DataFormat = DataFormat.TwosComplement)]
        public uint achievement_stage
        {
            get { return _achievement_stage; }
            set { _achievement_stage = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Wraps a repeated list of achievement records under tag 1. Townhall_achievement_request_info
    /// uses the same element contract.
    /// </summary>
    [ProtoContract(Name = @"TownHall_achievement_info")]
    [System.Serializable]
    public class TownHall_achievement_info : IExtensible
    {
        private readonly List<Townhall_achievement_items_info> _townhall_achievement_items_list = new List<Townhall_achievement_items_info>();
        [ProtoMember(1, Name = @"townhall_achievement_items_list", DataFormat = DataFormat.Default)]
        public List<Townhall_achievement_items_info> townhall_achievement_items_list
        {
            get { return _townhall_achievement_items_list; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [ProtoContract(Name = @"Townhall_achievement_request_info")]
    [System.Serializable]
    public class Townhall_achievement_request_info : IExtensible
    {
        /// <summary>
        /// Same element type and tag as TownHall_achievement_info but named list, so the two
        /// wrappers encode their lists identically; protobuf field names never go on the wire.
        /// </summary>
        private readonly List<Townhall_achievement_items_info> _list = new List<Townhall_achievement_items_info>();
        [ProtoMember(1, Name = @"list", DataFormat = DataFormat.Default)]
        public List<Townhall_achievement_items_info> list
        {
            get { return _list; }
        }

        private uint _flow;
        /// <summary>
        /// flow uses tag 3 and no property here maps tag 2, so a field 2 sent by a peer lands in
        /// the extension object. protobuf-net writes members in ascending tag order, so the list
        /// entries (key 0x0A) come before flow (key 0x18).
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"flow", DataFormat = DataFormat.TwosComplement)]
        public uint flow
        {
            get { return _flow; }
            set { _flow = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Ticket carrying an achievement type and an advance amount, both required varints.
    /// </summary>
    [ProtoContract(Name = @"Townhall_achievement_action_ticket1")]
    [System.Serializable]
    public class Townhall_achievement_action_ticket1 : IExtensible
    {
        private uint _achievement_type;
        [ProtoMember(1, IsRequired = true, Name = @"achievement_type", DataFormat = DataFormat.TwosComplement)]
        public uint achievement_type
        {
            get { return _achievement_type; }
            set { _achievement_type = value; }
        }
        private uint _achievement_advance;
        [ProtoMember(2, IsRequired = true, Name = @"achievement_advance", DataFormat = DataFormat.TwosComplement)]
        public uint achievement_advance
        {
            get { return _achievement_advance; }
            set { _achievement_advance = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Same wire shape as Townhall_achievement_action_ticket1 at tags 1 and 2. Contract and member
    /// names are not serialized, so bytes produced by one class decode into the other with the same
    /// numbers.
    /// </summary>
    [ProtoContract(Name = @"Townhall_achievement_action_ticket2")]
    [System.Serializable]
    public class Townhall_achievement_action_ticket2 : IExtensible
    {
        private uint _achievement_type;
        [ProtoMember(1, IsRequired = true, Name = @"achievement_type", DataFormat = DataFormat.TwosComplement)]
        public uint achievement_type
        {
            get { return _achievement_type; }
            set { _achievement_type = value; }
        }
        private uint _achievement_addScore;
        [ProtoMember(2, IsRequired = true, Name = @"achievement_addScore", DataFormat = DataFormat.TwosComplement)]
        public uint achievement_addScore
        {
            get { return _achievement_addScore; }
            set { _achievement_addScore = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Reply for the town hall tickets, holding a single required status enum.
    /// </summary>
    [ProtoContract(Name = @"Server_response_act_townhall_achievement_ticket")]
    [System.Serializable]
    public class Server_response_act_townhall_achievement_ticket : IExtensible
    {
        private TOWNHALL_ACT_RETURN_STATUS _status;
        [ProtoMember(1, IsRequired = true, Name = @"status", DataFormat = DataFormat.TwosComplement)]
        public TOWNHALL_ACT_RETURN_STATUS status
        {
            get { return _status; }
            set { _status = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    /// <summary>
    /// Box slot record. Tags 1 to 5 are required and always written. Tags 6 to 9 are optional and
    /// are omitted while they hold their default values.
    /// </summary>
    [ProtoContract(Name = @"Intermediate_box_items_info")]
    [System.Serializable]
    public class Intermediate_box_items_info : IExtensible
    {
        private uint _order;
        [ProtoMember(1, IsRequired = true, Name = @"order", DataFormat = DataFormat.TwosComplement)]
        public uint order
        {
            get { return _order; }
            set { _order = value; }
        }

        /// <summary>
        /// is_empty and is_friend are uint rather than bool, so any number is carried as is. Both
        /// are always written, 0 included.
        /// </summary>
        private uint _is_empty;
        [ProtoMember(2, IsRequired = true, Name = @"is_empty", DataFormat = DataFormat.TwosComplement)]
        public uint is_empty
        {
            get { return _is_empty; }
            set { _is_empty = value; }
        }

        private uint _is_friend;
        [ProtoMember(3, IsRequired = true, Name = @"is_friend", DataFormat = DataFormat.TwosComplement)]
        public uint is_friend
        {
            get { return _is_friend; }
            set { _is_friend = value; }
        }

        private uint _ts_double;
        [ProtoMember(4, IsRequired = true, Name = @"ts_double", DataFormat = DataFormat.TwosComplement)]
        public uint ts_double
        {
            get { return _ts_double; }
            set { _ts_double = value; }
        }

        private uint _box_id;
        [ProtoMember(5, IsRequired = true, Name = @"box_id", DataFormat = DataFormat.TwosComplement)]
        public uint box_id
        {
            get { return _box_id; }
            set { _box_id = value; }
        }

        private uint _helper_id;
        /// <summary>
        /// A helper_id of 0 is omitted. A helper_id of 5 is written as key 0x30 (field 6, varint)
        /// followed by 0x05.
        /// </summary>
        [ProtoMember(6, IsRequired = false, Name = @"helper_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint helper_id
        {
            get { return _helper_id; }
            set { _helper_id = value; }
        }

        /// <summary>
        /// The initializer "" must keep matching DefaultValue(""). protobuf-net omits values equal
        /// to DefaultValue, and a reader that finds no field 7 leaves the initializer in place, so
        /// the two together make an empty string round-trip as empty.
        /// </summary>
        private string _helper_url = "";
        [ProtoMember(7, IsRequired = false, Name = @"helper_url", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string helper_url
        {
            get { return _helper_url; }
            set { _helper_url = value; }
        }

        private uint _helper_icon;
        [ProtoMember(8, IsRequired = false, Name = @"helper_icon", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint helper_icon
        {
            get { return _helper_icon; }
            set { _helper_icon = value; }
        }

        private string _helper_name = "";
        [ProtoMember(9, IsRequired = false, Name = @"helper_name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string helper_name
        {
            get { return _helper_name; }
            set { _helper_name = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Ship slot. index, grid and type are required, box_list is repeated at tag 4, and time and
    /// start_time are optional.
    /// </summary>
    [ProtoContract(Name = @"Intermediate_ship_items_info")]
    [System.Serializable]
    public class Intermediate_ship_items_info : IExtensible
    {
        private readonly List<Intermediate_box_items_info> _box_list = new List<Intermediate_box_items_info>();
        /// <summary>
        /// Declared first but carries tag 4. Because fields are written by ascending tag, the three
        /// required varints precede the box entries on the wire, and each box entry uses key 0x22
        /// (field 4, length-delimited).
        /// </summary>
        [ProtoMember(4, Name = @"box_list", DataFormat = DataFormat.Default)]
        public List<Intermediate_box_items_info> box_list
        {
            get { return _box_list; }
        }

        private uint _index;
        [ProtoMember(1, IsRequired = true, Name = @"index", DataFormat = DataFormat.TwosComplement)]
        public uint index
        {
            get { return _index; }
            set { _index = value; }
        }
        private uint _grid;
        [ProtoMember(2, IsRequired = true, Name = @"grid", DataFormat = DataFormat.TwosComplement)]
        public uint grid
        {
            get { return _grid; }
            set { _grid = value; }
        }

        private INTERMEDIATE_ACTION_TYPE _type;
        [ProtoMember(3, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        public INTERMEDIATE_ACTION_TYPE type
        {
            get { return _type; }
            set { _type = value; }
        }

        private ulong _time;
        /// <summary>
        /// ulong varints take up to ten bytes. A zero time is omitted, so a reader sees 0 whether
        /// the sender wrote 0 or left the field out.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name = @"time", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(ulong))]
        public ulong time
        {
            get { return _time; }
            set { _time = value; }
        }
        private ulong _start_time;
        [ProtoMember(6, IsRequired = false, Name = @"start_time", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(ulong))]
        public ulong start_time
        {
            get { return _start_time; }
            set { _start_time = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Top-level holder for ship entries, each carrying its own list of boxes.
    /// </summary>
    [ProtoContract(Name = @"Intermediate_info")]
    [System.Serializable]
    public class Intermediate_info : IExtensible
    {
        private readonly List<Intermediate_ship_items_info> _ship_list = new List<Intermediate_ship_items_info>();
        [ProtoMember(1, Name = @"ship_list", DataFormat = DataFormat.Default)]
        public List<Intermediate_ship_items_info> ship_list
        {
            get { return _ship_list; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Client request that names a ship by the required ship_id. It can optionally carry a box id,
    /// a full box record, and ship state and time values.
    /// </summary>
    [ProtoContract(Name = @"Client_request_act_intermediate_ticket")]
    [System.Serializable]
    public class Client_request_act_intermediate_ticket : IExtensible
    {
        private uint _ship_id;
        [ProtoMember(1, IsRequired = true, Name = @"ship_id", DataFormat = DataFormat.TwosComplement)]
        public uint ship_id
        {
            get { return _ship_id; }
            set { _ship_id = value; }
        }

        private uint _box_id;
        [ProtoMember(2, IsRequired = false, Name = @"box_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint box_id
        {
            get { return _box_id; }
            set { _box_id = value; }
        }
        private Intermediate_box_items_info _box_info = null;
        /// <summary>
        /// Nested message. When it is null, nothing is written for tag 3. When it is set, the box
        /// record is serialized as a length-delimited submessage with key 0x1A, and the box's
        /// required fields are written inside it.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"box_info", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Intermediate_box_items_info box_info
        {
            get { return _box_info; }
            set { _box_info = value; }
        }
        /// <summary>
        /// The initializer and DefaultValue are both INTERMEDIATE_ACTION_WAIT. A request that never
        /// sets ship_type therefore sends no field 4, and a reader using this contract gets
        /// INTERMEDIATE_ACTION_WAIT back. Keeping the two equal is what makes the round trip
        /// lossless.
        /// </summary>
        private INTERMEDIATE_ACTION_TYPE _ship_type = INTERMEDIATE_ACTION_TYPE.INTERMEDIATE_ACTION_WAIT;
        [ProtoMember(4, IsRequired = false, Name = @"ship_type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(INTERMEDIATE_ACTION_TYPE.INTERMEDIATE_ACTION_WAIT)]
        public INTERMEDIATE_ACTION_TYPE ship_type
        {
            get { return _ship_type; }
            set { _ship_type = value; }
        }
        private ulong _ship_time;
        [ProtoMember(5, IsRequired = false, Name = @"ship_time", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(ulong))]
        public ulong ship_time
        {
            get { return _ship_time; }
            set { _ship_time = value; }
        }
        
        private ulong _start_time;
        [ProtoMember(6, IsRequired = false, Name = @"start_time", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(ulong))]
        public ulong start_time
        {
            get { return _start_time; }
            set { _start_time = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// Reply for the ship and box request, holding a single required status.
    /// </summary>
    [ProtoContract(Name = @"Server_response_act_intermediate_ticket")]
    [System.Serializable]
    public class Server_response_act_intermediate_ticket : IExtensible
    {
        private INTERMEDIATE_ACT_RETURN_STATUS _status;
        [ProtoMember(1, IsRequired = true, Name = @"status", DataFormat = DataFormat.TwosComplement)]
        public INTERMEDIATE_ACT_RETURN_STATUS status
        {
            get { return _status; }
            set { _status = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Goods entry with six required uint fields. Every entry on the wire holds six key and value
    /// pairs, even when some values are zero.
    /// </summary>
    [ProtoContract(Name = @"Activity_goods_items_info")]
    [System.Serializable]
    public class Activity_goods_items_info : IExtensible
    {
        private uint _index;
        [ProtoMember(1, IsRequired = true, Name = @"index", DataFormat = DataFormat.TwosComplement)]
        public uint index
        {
            get { return _index; }
            set { _index = value; }
        }
        private uint _key;
        [ProtoMember(2, IsRequired = true, Name = @"key", DataFormat = DataFormat.TwosComplement)]
        public uint key
        {
            get { return _key; }
            set { _key = value; }
        }
        /// <summary>
        /// name is declared as uint, so it is carried as a varint number, not as text.
        /// </summary>
        private uint _name;
        [ProtoMember(3, IsRequired = true, Name = @"name", DataFormat = DataFormat.TwosComplement)]
        public uint name
        {
            get { return _name; }
            set { _name = value; }
        }
        private uint _price;
        [ProtoMember(4, IsRequired = true, Name = @"price", DataFormat = DataFormat.TwosComplement)]
        public uint price
        {
            get { return _price; }
            set { _price = value; }
        }
        private uint _ceiling;
        [ProtoMember(5, IsRequired = true, Name = @"ceiling", DataFormat = DataFormat.TwosComplement)]
        public uint ceiling
        {
            get { return _ceiling; }
            set { _ceiling = value; }
        }
        private uint _buymount;
        [ProtoMember(6, IsRequired = true, Name = @"buymount", DataFormat = DataFormat.TwosComplement)]
        public uint buymount
        {
            get { return _buymount; }
            set { _buymount = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Goods listing with activity_time at tag 1, the entries at tag 2, and an optional isbuy flag
    /// at tag 3.
    /// </summary>
    [ProtoContract(Name = @"Activity_goods_info")]
    [System.Serializable]
    public class Activity_goods_info : IExtensible
    {
        private readonly List<Activity_goods_items_info> _activity_goods_items_list = new List<Activity_goods_items_info>();
        [ProtoMember(2, Name = @"activity_goods_items_list", DataFormat = DataFormat.Default)]
        public List<Activity_goods_items_info> activity_goods_items_list
        {
            get { return _activity_goods_items_list; }
        }

        private ulong _activity_time;
        [ProtoMember(1, IsRequired = true, Name = @"activity_time", DataFormat = DataFormat.TwosComplement)]
        public ulong activity_time
        {
            get { return _activity_time; }
            set { _activity_time = value; }
        }

        private bool _isbuy;
        /// <summary>
        /// A bool is encoded as a varint 0 or 1. false equals the DefaultValue and is omitted, so
        /// only true puts 0x18 0x01 on the wire.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"isbuy", DataFormat = DataFormat.Default)]
        [DefaultValue(false)]
        public bool isbuy
        {
            get { return _isbuy; }
            set { _isbuy = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [ProtoContract(Name = @"Client_request_act_activity_ticket")]
    [System.Serializable]
    public class Client_request_act_activity_ticket : IExtensible
    {
        private uint _index;
        /// <summary>
        /// The only mapped member sits at tag 3. If a peer sends tags 1 or 2, they are kept in the
        /// extension object rather than bound to a property.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"index", DataFormat = DataFormat.TwosComplement)]
        public uint index
        {
            get { return _index; }
            set { _index = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// Reply for the goods request, holding a single required status.
    /// </summary>
    [ProtoContract(Name = @"Server_response_act_activity_ticket")]
    [System.Serializable]
    public class Server_response_act_activity_ticket : IExtensible
    {
        private ACTIVITY_ACT_TICKET_STATUS _status;
        [ProtoMember(1, IsRequired = true, Name = @"status", DataFormat = DataFormat.TwosComplement)]
        public ACTIVITY_ACT_TICKET_STATUS status
        {
            get { return _status; }
            set { _status = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Port-of-entry record with a required act_type at tag 1, a repeated list of per-player
    /// entries at tag 2, and optional times and an id at tags 3 to 5.
    /// </summary>
    [ProtoContract(Name = @"Port_of_entry_items_info")]
    [System.Serializable]
    public class Port_of_entry_items_info : IExtensible
    {
        private readonly List<Port_of_entry_friend_items_info> _port_of_entry_items_list = new List<Port_of_entry_friend_items_info>();
        /// <summary>
        /// Each element is nested as a length-delimited record with key 0x12 (field 2). Each
        /// element can carry its own inner list, so one record holds two levels of repetition.
        /// </summary>
        [ProtoMember(2, Name = @"port_of_entry_items_list", DataFormat = DataFormat.Default)]
        public List<Port_of_entry_friend_items_info> port_of_entry_items_list
        {
            get { return _port_of_entry_items_list; }
        }

        private PROTOFENTRY_NPC_STATUS _act_type;
        [ProtoMember(1, IsRequired = true, Name = @"act_type", DataFormat = DataFormat.TwosComplement)]
        public PROTOFENTRY_NPC_STATUS act_type
        {
            get { return _act_type; }
            set { _act_type = value; }
        }
        private ulong _playertimeover;
        /// <summary>
        /// playertimeover and npc_timeover are optional ulongs defaulting to 0. Zero values are
        /// omitted, and an absent field reads back as 0.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"playertimeover", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(ulong))]
        public ulong playertimeover
        {
            get { return _playertimeover; }
            set { _playertimeover = value; }
        }
        private ulong _npc_timeover;
        [ProtoMember(4, IsRequired = false, Name = @"npc_timeover", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(ulong))]
        public ulong npc_timeover
        {
            get { return _npc_timeover; }
            set { _npc_timeover = value; }
        }
        private uint _npc_find_id;
        [ProtoMember(5, IsRequired = false, Name = @"npc_find_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint npc_find_id
        {
            get { return _npc_find_id; }
            set { _npc_find_id = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Per-player entry: a repeated list of Playertrademarketdater_items_info at tag 1 followed by
    /// four optional scalars.
    /// </summary>
    [ProtoContract(Name = @"Port_of_entry_friend_items_info")]
    [System.Serializable]
    public class Port_of_entry_friend_items_info : IExtensible
    {
        private readonly List<Playertrademarketdater_items_info> _playertrademarket_dater_items_list = new List<Playertrademarketdater_items_info>();
        [ProtoMember(1, Name = @"playertrademarket_dater_items_list", DataFormat = DataFormat.Default)]
        public List<Playertrademarketdater_items_info> playertrademarket_dater_items_list
        {
            get { return _playertrademarket_dater_items_list; }
        }

        private uint _player_uniqueid;
        /// <summary>
        /// The optional scalars here all default to 0 or "". An entry with an empty list, default
        /// scalars and no extension data therefore serializes to zero bytes.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"player_uniqueid", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint player_uniqueid
        {
            get { return _player_uniqueid; }
            set { _player_uniqueid = value; }
        }

        private string _player_name = "";
        [ProtoMember(3, IsRequired = false, Name = @"player_name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string player_name
        {
            get { return _player_name; }
            set { _player_name = value; }
        }

        private uint _player_icon;
        [ProtoMember(4, IsRequired = false, Name = @"player_icon", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint player_icon
        {
            get { return _player_icon; }
            set { _player_icon = value; }
        }
        private uint _player_fackbooknamelink;
        /// <summary>
        /// player_fackbooknamelink is a uint with a default of 0. Like player_icon, it is omitted
        /// from the wire when it is 0.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name = @"player_fackbooknamelink", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint player_fackbooknamelink
        {
            get { return _player_fackbooknamelink; }
            set { _player_fackbooknamelink = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
