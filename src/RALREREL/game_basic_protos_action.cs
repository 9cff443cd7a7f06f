/*
 * Declares protobuf-net message contracts for requests and replies about warehouses, important
 * data, brief game data and friend help, plus the ticket box and item records they carry. Each
 * class only holds data: private fields behind properties, each property bound to a fixed wire tag
 * by ProtoMember, so protobuf-net does all of the reading and writing. Messages nest by reference:
 * for example Client_request_important_data carries a list of Client_request_important_data_info,
 * Game_brief_data carries Game_brief_info items, and Friend_data and Friend_help_data hold
 * sub-messages from the QUABEVEX, PRITANIA and protos.game_protobuf namespaces. Members marked
 * IsRequired are written even at their default, optional members with a DefaultValue are skipped
 * when they equal it, and repeated members are appended into lists that are never replaced. Each
 * class implements IExtensible, so fields with tags it does not map are kept and written back out.
 */
namespace RALREREL {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Client_request_warehouse")]
  public partial class Client_request_warehouse : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Holds a repeated Client_request_warehouse_info list at tag 1 and two required scalars at
    /// tags 2 and 3. protobuf-net creates instances through this parameterless constructor and then
    /// fills them, so flow is 0 and across is false until the stream supplies values.
    /// </summary>
    public Client_request_warehouse() {}
    
    private uint _flow;
    private bool _across;
    /// <summary>
    /// The list is created once and has no setter, so protobuf-net reads each tag-1 item into it
    /// through the getter. Deserializing into an instance that already has items appends to them
    /// instead of replacing them. An empty list writes no bytes.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Client_request_warehouse_info> _list = new global::System.Collections.Generic.List<Client_request_warehouse_info>();
    
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Client_request_warehouse_info> list {
      get { return _list; }
    }
    
    /// <summary>
    /// IsRequired makes the serializer write flow even when it is 0, so the receiver always sees
    /// tag 2. TwosComplement on a uint is a plain varint: 300 takes two value bytes after the one
    /// tag byte.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"flow", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint flow {
      get { return _flow; }
      set { _flow = value; }
    }
    /// <summary>
    /// across is also always written. A bool in Default format is a varint 0 or 1, so false still
    /// costs a tag byte and a value byte.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"across", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool across {
      get { return _across; }
      set { _across = value; }
    }
    /// <summary>
    /// Stores fields whose tags this class does not map, so they survive a read followed by a
    /// write. It stays null until protobuf-net asks for it with createIfMissing set.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Passes the backing field by reference so Extensible.GetExtensionObject can create and store
    /// the object on first use when createIfMissing is true. When createIfMissing is false and
    /// nothing is stored yet, the call returns null.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Client_request_important_data_info")]
  public partial class Client_request_important_data_info : global::ProtoBuf.IExtensible {
    /// <summary>
    /// One entry of the list in Client_request_important_data, made of three required fields at
    /// tags 1–3 and one optional enum at tag 4.
    /// </summary>
    public Client_request_important_data_info() {}
    
    private CLIENT_REQUEST_ACT_TDATA_YPE _act;
    private IMPORTANT_DATA_TYPE _data_type;
    private uint _data_value;
    /// <summary>
    /// The initializer must match the DefaultValue on request_type. protobuf-net leaves the field
    /// untouched when tag 4 is absent, and it skips writing the field when it equals
    /// CLIENT_RANDOM_NULL. Together these make "not sent" and "CLIENT_RANDOM_NULL" read back the
    /// same on both sides.
    /// </summary>
    private CLIENT_REQUEST_IMPROTANT_DATA_TYPE _request_type = CLIENT_REQUEST_IMPROTANT_DATA_TYPE.CLIENT_RANDOM_NULL;
    /// <summary>
    /// act and data_type go out as the varint of their numeric enum value, so renumbering a member
    /// of either enum changes what is sent for it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"act", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public CLIENT_REQUEST_ACT_TDATA_YPE act {
      get { return _act; }
      set { _act = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"data_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public IMPORTANT_DATA_TYPE data_type {
      get { return _data_type; }
      set { _data_type = value; }
    }
    /// <summary>
    /// data_value is required, so a 0 is still written as tag 3 followed by a single zero byte.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"data_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint data_value {
      get { return _data_value; }
      set { _data_value = value; }
    }
    /// <summary>
    /// Because IsRequired is false, request_type is left out whenever it equals CLIENT_RANDOM_NULL.
    /// The reader then keeps the value from its own initializer.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"request_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(CLIENT_REQUEST_IMPROTANT_DATA_TYPE.CLIENT_RANDOM_NULL)]
    public CLIENT_REQUEST_IMPROTANT_DATA_TYPE request_type {
      get { return _request_type; }
      set { _request_type = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Client_request_important_data")]
  public partial class Client_request_important_data : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Sends a batch of Client_request_important_data_info items at tag 1 with a required flow at
    /// tag 2. This is the same layout as Client_request_warehouse without across.
    /// </summary>
    public Client_request_important_data() {}
    
    private uint _flow;
    /// <summary>
    /// Items keep the order they were added in. protobuf-net writes them in list order and reads
    /// them back in stream order, each as its own length-prefixed record, since the field is not
    /// packed.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Client_request_important_data_info> _list = new global::System.Collections.Generic.List<Client_request_important_data_info>();
    
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Client_request_important_data_info> list {
      get { return _list; }
    }
    
    /// <summary>
    /// flow is written even at 0, so a request with an empty list still serializes to two bytes:
    /// tag 2, then 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"flow", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint flow {
      get { return _flow; }
      set { _flow = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Client_request_upgrade_warehouse")]
  public partial class Client_request_upgrade_warehouse : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Carries repeated Warehouse_info at tag 1 ahead of two required uints. Fields are declared in
    /// a different order from their tags; only the tag numbers fix the wire layout.
    /// </summary>
    public Client_request_upgrade_warehouse() {}
    
    /// <summary>
    /// Both uints start at 0 and are always sent, so a fresh instance with an empty pro_list
    /// serializes to four bytes: tag 2, 0, tag 3, 0.
    /// </summary>
    private uint _new_capacity;
    private uint _flow;
    private readonly global::System.Collections.Generic.List<Warehouse_info> _pro_list = new global::System.Collections.Generic.List<Warehouse_info>();
    
    [global::ProtoBuf.ProtoMember(1, Name=@"pro_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Warehouse_info> pro_list {
      get { return _pro_list; }
    }
    
    /// <summary>
    /// new_capacity is sent even when unchanged or 0. A receiver cannot use its absence to mean "no
    /// change", because it is never absent in messages this class writes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"new_capacity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint new_capacity {
      get { return _new_capacity; }
      set { _new_capacity = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"flow", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint flow {
      get { return _flow; }
      set { _flow = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Game_brief_info")]
  public partial class Game_brief_info : global::ProtoBuf.IExtensible {
    /// <summary>
    /// One grid record with four required uints at tags 1–4. Every serialized item carries all
    /// four, so the smallest item is eight bytes: one tag byte and one value byte per field.
    /// </summary>
    public Game_brief_info() {}
    
    private uint _grid;
    private uint _status;
    private uint _direction;
    private uint _building_id;
    /// <summary>
    /// grid, status, direction and building_id are plain uints with no range check here. Values up
    /// to 127 take one value byte, and larger ones take more.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"grid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint grid {
      get { return _grid; }
      set { _grid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint status {
      get { return _status; }
      set { _status = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"direction", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint direction {
      get { return _direction; }
      set { _direction = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"building_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint building_id {
      get { return _building_id; }
      set { _building_id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Game_brief_data")]
  public partial class Game_brief_data : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Bundles three independent repeated sub-message fields. None is required, so an instance with
    /// all three lists empty serializes to zero bytes.
    /// </summary>
    public Game_brief_data() {}
    
    /// <summary>
    /// Each Game_brief_info is written as its own length-prefixed record at tag 1, so the message
    /// size grows with every item added.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Game_brief_info> _list = new global::System.Collections.Generic.List<Game_brief_info>();
    
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Game_brief_info> list {
      get { return _list; }
    }
    
    /// <summary>
    /// terrain at tag 2 follows the same append-on-read rule as list. Nothing in this class ties an
    /// index in one list to the same index in another.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Game_data_terrain_info> _terrain = new global::System.Collections.Generic.List<Game_data_terrain_info>();
    
    [global::ProtoBuf.ProtoMember(2, Name=@"terrain", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Game_data_terrain_info> terrain {
      get { return _terrain; }
    }
    
    /// <summary>
    /// reproducible at tag 3 holds Game_data_reproducible, the same item type that Friend_help_data
    /// carries at its tag 5.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Game_data_reproducible> _reproducible = new global::System.Collections.Generic.List<Game_data_reproducible>();
    
    [global::ProtoBuf.ProtoMember(3, Name=@"reproducible", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Game_data_reproducible> reproducible {
      get { return _reproducible; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Friend_data")]
  public partial class Friend_data : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Pairs two required uints with five optional members. Four of those members are sub-messages
    /// that are left out of the stream while they are null.
    /// </summary>
    public Friend_data() {}
    
    private uint _status;
    private uint _user_id;
    /// <summary>
    /// Initialized to true to match DefaultValue(true) at tag 7. When the stream has no tag 7 the
    /// flag stays true, and only an explicit false is written: false costs two bytes, while true
    /// costs none.
    /// </summary>
    private bool _water_help_flag = true;
    /// <summary>
    /// These references start as null and protobuf-net writes nothing for a null sub-message. A
    /// reader therefore sees null for any of game_data, ticket_info, achivement or user_info that
    /// the sender left unset, and callers must check before using them.
    /// </summary>
    private Game_data _game_data = null;
    private Ticket_info _ticket_info = null;
    private global::QUABEVEX.TownHall_achievement_info _achivement = null;
    private global::protos.game_protobuf.User_info _user_info = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint status {
      get { return _status; }
      set { _status = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint user_id {
      get { return _user_id; }
      set { _user_id = value; }
    }
    /// <summary>
    /// If tag 3 arrives while game_data already holds an object, protobuf-net merges the incoming
    /// fields into that object instead of building a new one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"game_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Game_data game_data {
      get { return _game_data; }
      set { _game_data = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"ticket_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Ticket_info ticket_info {
      get { return _ticket_info; }
      set { _ticket_info = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"achivement", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::QUABEVEX.TownHall_achievement_info achivement {
      get { return _achivement; }
      set { _achivement = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"user_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::protos.game_protobuf.User_info user_info {
      get { return _user_info; }
      set { _user_info = value; }
    }
    /// <summary>
    /// Declared after the sub-messages and numbered last. The tag, not the position in the class,
    /// decides where this field sits on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"water_help_flag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(true)]
    public bool water_help_flag {
      get { return _water_help_flag; }
      set { _water_help_flag = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Client_request_friend_help_data")]
  public partial class Client_request_friend_help_data : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Asks for help from one user with two required fields, so both dest_user_id and help_type are
    /// always written, even when 0.
    /// </summary>
    public Client_request_friend_help_data() {}
    
    private uint _dest_user_id;
    private global::PRITANIA.CLIENT_REQUEST_HELP_TYPE _help_type;
    /// <summary>
    /// help_type is a PRITANIA.CLIENT_REQUEST_HELP_TYPE enum sent as its number. The same enum type
    /// appears as type in Server_response_help_status.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"dest_user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint dest_user_id {
      get { return _dest_user_id; }
      set { _dest_user_id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"help_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::PRITANIA.CLIENT_REQUEST_HELP_TYPE help_type {
      get { return _help_type; }
      set { _help_type = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Friend_help_data")]
  public partial class Friend_help_data : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Combines a required target and status, two optional single sub-messages at tags 3 and 4, and
    /// two repeated lists at tags 5 and 6.
    /// </summary>
    public Friend_help_data() {}
    
    private uint _dest_user_id;
    private global::PRITANIA.FRIEND_MODULE_ACT_RETURN_STATUS _status;
    /// <summary>
    /// high_ticket_list here holds one Highorder_info, while Friend_help holds a List of the same
    /// type. Code that moves data between the two messages has to wrap or unwrap it. ship_list is
    /// likewise a single Intermediate_info.
    /// </summary>
    private global::PRITANIA.Highorder_info _high_ticket_list = null;
    private global::QUABEVEX.Intermediate_info _ship_list = null;
    
    /// <summary>
    /// The lists at tags 5 and 6 start empty and are filled by appending. After reading, an empty
    /// list and an absent field look the same.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Game_data_reproducible> _reproducible = new global::System.Collections.Generic.List<Game_data_reproducible>();
    
    private readonly global::System.Collections.Generic.List<Intermediate_Ticket_Boat> _boat_list = new global::System.Collections.Generic.List<Intermediate_Ticket_Boat>();
    
    /// <summary>
    /// dest_user_id is required here, matching the required field of the same name in
    /// Client_request_friend_help_data.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"dest_user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint dest_user_id {
      get { return _dest_user_id; }
      set { _dest_user_id = value; }
    }
    /// <summary>
    /// status is always written as its enum number, even when that number is 0, so a reader always
    /// finds tag 2.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::PRITANIA.FRIEND_MODULE_ACT_RETURN_STATUS status {
      get { return _status; }
      set { _status = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"high_ticket_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::PRITANIA.Highorder_info high_ticket_list {
      get { return _high_ticket_list; }
      set { _high_ticket_list = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"ship_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::QUABEVEX.Intermediate_info ship_list {
      get { return _ship_list; }
      set { _ship_list = value; }
    }
    
    /// <summary>
    /// Reading into an instance that already holds reproducible or boat_list items adds the new
    /// ones after them.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, Name=@"reproducible", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Game_data_reproducible> reproducible {
      get { return _reproducible; }
    }
    
    [global::ProtoBuf.ProtoMember(6, Name=@"boat_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Intermediate_Ticket_Boat> boat_list {
      get { return _boat_list; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Friend_help")]
  public partial class Friend_help : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Carries two repeated lists and no scalar fields, so an instance with both lists empty
    /// serializes to zero bytes.
    /// </summary>
    public Friend_help() {}
    
    /// <summary>
    /// Each QUABEVEX.Intermediate_ship_items_info is written as a separate length-prefixed record
    /// at tag 1, in list order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::QUABEVEX.Intermediate_ship_items_info> _intermediate_list = new global::System.Collections.Generic.List<global::QUABEVEX.Intermediate_ship_items_info>();
    
    [global::ProtoBuf.ProtoMember(1, Name=@"intermediate_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::QUABEVEX.Intermediate_ship_items_info> intermediate_list {
      get { return _intermediate_list; }
    }
    
    /// <summary>
    /// Here high_ticket_list is a repeated field at tag 2, whereas Friend_help_data maps a single
    /// Highorder_info at tag 3.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::PRITANIA.Highorder_info> _high_ticket_list = new global::System.Collections.Generic.List<global::PRITANIA.Highorder_info>();
    
    [global::ProtoBuf.ProtoMember(2, Name=@"high_ticket_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::PRITANIA.Highorder_info> high_ticket_list {
      get { return _high_ticket_list; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Server_response_help_status")]
  public partial class Server_response_help_status : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Has required type and grid fields and optional box and helper fields. The tags jump from 1
    /// to 3: tag 2 has no member in this class, so a tag-2 field in an incoming stream goes into
    /// extensionObject.
    /// </summary>
    public Server_response_help_status() {}
    
    /// <summary>
    /// type and grid are required and always written. The remaining fields are optional and are
    /// sent only when they differ from their defaults.
    /// </summary>
    private global::PRITANIA.CLIENT_REQUEST_HELP_TYPE _type;
    private uint _grid;
    private uint _box_id;
    private uint _helper_id;
    private string _helper_url = "";
    private uint _helper_icon;
    private string _helper_name = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::PRITANIA.CLIENT_REQUEST_HELP_TYPE type {
      get { return _type; }
      set { _type = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"grid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint grid {
      get { return _grid; }
      set { _grid = value; }
    }
    /// <summary>
    /// box_id, helper_id and helper_icon default to 0 and are omitted at 0, so a reader cannot tell
    /// 0 from absent. For example, helper_id 0 and a missing helper_id both read back as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"box_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint box_id {
      get { return _box_id; }
      set { _box_id = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"helper_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint helper_id {
      get { return _helper_id; }
      set { _helper_id = value; }
    }
    /// <summary>
    /// helper_url and helper_name are length-delimited strings. Their initializers match their
    /// DefaultValue, so an unset value is neither written nor changed by reading.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"helper_url", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string helper_url {
      get { return _helper_url; }
      set { _helper_url = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"helper_icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint helper_icon {
      get { return _helper_icon; }
      set { _helper_icon = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"helper_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string helper_name {
      get { return _helper_name; }
      set { _helper_name = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Server_response_double_daily_reward")]
  public partial class Server_response_double_daily_reward : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Has a required status at tag 1 and optional product fields at tags 2 and 3.
    /// </summary>
    public Server_response_double_daily_reward() {}
    
    private Server_response_status _status;
    private uint _product_id;
    private uint _product_num;
    /// <summary>
    /// status is written on every reply, so a reader always gets an explicit value instead of
    /// relying on its own default.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Server_response_status status {
      get { return _status; }
      set { _status = value; }
    }
    /// <summary>
    /// product_id and product_num default to 0 and are left out at 0. A reply with product_num 0
    /// has the same bytes as a reply that names no product at all.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"product_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint product_id {
      get { return _product_id; }
      set { _product_id = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"product_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint product_num {
      get { return _product_num; }
      set { _product_num = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Ticket_Box")]
  public partial class Ticket_Box : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Has thirteen fields at tags 1–13, all optional with zero, empty or false defaults. A fresh
    /// Ticket_Box serializes to zero bytes, and setting only need_product_id to 5 yields two bytes:
    /// tag 1, then 5.
    /// </summary>
    public Ticket_Box() {}
    
    /// <summary>
    /// The need, reward and helper uints each cost nothing on the wire while 0, so only fields that
    /// have been set take up space.
    /// </summary>
    private uint _need_product_id;
    private uint _need_product_count;
    private uint _reward_product_id;
    private uint _reward_product_count;
    private uint _reward_exp;
    private uint _reward_friend_point;
    private uint _helper_id;
    private string _helper_url = "";
    private uint _helper_icon;
    private string _helper_name = "";
    /// <summary>
    /// The three flags start false to match their DefaultValue(false). Each is written only when
    /// true, costing two bytes, and a box that never set one reads back false.
    /// </summary>
    private bool _fill_flag;
    private bool _get_flag;
    private bool _thanks_flag;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"need_product_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint need_product_id {
      get { return _need_product_id; }
      set { _need_product_id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"need_product_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint need_product_count {
      get { return _need_product_count; }
      set { _need_product_count = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"reward_product_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint reward_product_id {
      get { return _reward_product_id; }
      set { _reward_product_id = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"reward_product_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint reward_product_count {
      get { return _reward_product_count; }
      set { _reward_product_count = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"reward_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint reward_exp {
      get { return _reward_exp; }
      set { _reward_exp = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"reward_friend_point", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint reward_friend_point {
      get { return _reward_friend_point; }
      set { _reward_friend_point = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"helper_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint helper_id {
      get { return _helper_id; }
      set { _helper_id = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"helper_url", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string helper_url {
      get { return _helper_url; }
      set { _helper_url = value; }
    }
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"helper_icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint helper_icon {
      get { return _helper_icon; }
      set { _helper_icon = value; }
    }
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"helper_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string helper_name {
      get { return _helper_name; }
      set { _helper_name = value; }
    }
    /// <summary>
    /// fill_flag, get_flag and thanks_flag are independent bools at tags 11–13. Nothing in this
    /// class keeps them consistent with each other.
    /// </summary>
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"fill_flag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(false)]
    public bool fill_flag {
      get { return _fill_flag; }
      set { _fill_flag = value; }
    }
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"get_flag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(false)]
    public bool get_flag {
      get { return _get_flag; }
      set { _get_flag = value; }
    }
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"thanks_flag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(false)]
    public bool thanks_flag {
      get { return _thanks_flag; }
      set { _thanks_flag = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Need_item")]
  public partial class Need_item : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Holds one id and count pair, both optional with default 0, so only nonzero values reach the
    /// wire. For example, need_id 7 with need_num 0 writes only tag 1.
    /// </summary>
    public Need_item() {}
    
    /// <summary>
    /// Both fields are plain uints with no bounds here, so the count can range from 0 to
    /// uint.MaxValue.
    /// </summary>
    private uint _need_id;
    private uint _need_num;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"need_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint need_id {
      get { return _need_id; }
      set { _need_id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"need_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint need_num {
      get { return _need_num; }
      set { _need_num = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Reward_item")]
  public partial class Reward_item : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Uses the same layout as Need_item: tags 1 and 2, both optional uint varints. The bytes
    /// written for one therefore parse as the other.
    /// </summary>
    public Reward_item() {}
    
    /// <summary>
    /// reward_num at 0 is not sent, so a reward with a count of 0 reads back like a reward with no
    /// count field.
    /// </summary>
    private uint _reward_id;
    private uint _reward_num;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"reward_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint reward_id {
      get { return _reward_id; }
      set { _reward_id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"reward_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint reward_num {
      get { return _reward_num; }
      set { _reward_num = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
