/*
 * Defines protobuf-net message contracts for a client and a server: request entries carry a
 * command or building type, a grid number and optional time, product and diamond fields, and
 * response types report status enums. Several types are thin wrappers holding only a read-only
 * repeated list of an entry type, so one message can batch many entries. The attributes alone
 * drive serialization. The numeric tags define the wire format, IsRequired members are always
 * written, and optional members with a DefaultValue are left off the wire when they equal it. Each
 * type keeps an extension object, so fields it does not declare survive a read followed by a
 * rewrite.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using System.Collections.Generic;

namespace RALREREL {

  /// <summary>
  /// Reply with a required status enum at tag 1 and an optional ulong at tag 2. When
  /// buff_finish_time is 0 it matches its DefaultValue and protobuf-net omits it, so an explicit 0
  /// and a missing tag 2 decode the same.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "Server_response_theatre")]
  [global::System.SerializableAttribute]
  public class Server_response_theatre : global::ProtoBuf.IExtensible {
    /// <summary>
    /// protobuf-net needs a parameterless constructor to create the instance before it assigns
    /// decoded fields; until then every member holds its C# default.
    /// </summary>
    public Server_response_theatre() { }

    /// <summary>
    /// IsRequired makes the status get written even when it holds the enum's zero value; tag 1 as a
    /// varint goes out as key byte 0x08 followed by the numeric value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public THEATRE_REWARD_STATUS status {
      get { return _status; }
      set { _status = value; }
    }

    private THEATRE_REWARD_STATUS _status;
    /// <summary>
    /// TwosComplement on a ulong means a plain varint: a value of 300 goes out as key 0x10 and then
    /// bytes 0xAC 0x02, and the largest values take ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "buff_finish_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
    public ulong buff_finish_time {
      get { return _buff_finish_time; }
      set { _buff_finish_time = value; }
    }

    private ulong _buff_finish_time;
    /// <summary>
    /// Stores data read from the wire under tags this type does not declare; it stays null until
    /// protobuf-net asks for it with createIfMissing set.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// protobuf-net reaches the unknown-field store through this explicit IExtensible member.
    /// Extensible.GetExtensionObject creates the store on demand through the ref parameter, so
    /// unknown data read in is written back out when the object is serialized again.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Single product entry with three required identifiers (cmd, grid, only_id) and an optional
  /// product_id; Client_request_message gathers any number of these into one message.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "Client_product_request")]
  [global::System.SerializableAttribute]
  public class Client_product_request : global::ProtoBuf.IExtensible {
    public Client_product_request() { }

    /// <summary>
    /// cmd is an enum encoded with TwosComplement, so its numeric value is sent as a varint; a
    /// negative enum value would take ten bytes, as for any negative 32-bit varint.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "cmd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Client_request_cmd cmd {
      get { return _cmd; }
      set { _cmd = value; }
    }
    private Client_request_cmd _cmd;
    /// <summary>
    /// Required uint members are always emitted, so a grid of 0 still costs two bytes (key 0x10,
    /// value 0x00), unlike the optional product_id below.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "grid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint grid {
      get { return _grid; }
      set { _grid = value; }
    }
    private uint _grid;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = "only_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint only_id {
      get { return _only_id; }
      set { _only_id = value; }
    }
    private uint _only_id;
    /// <summary>
    /// With a DefaultValue of 0, a product_id of 0 is never written, so a reader cannot tell it
    /// apart from a message that never set it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "product_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
    public uint product_id {
      get { return _product_id; }
      set { _product_id = value; }
    }
    private uint _product_id;
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Batch wrapper whose only member is the repeated request list at tag 1; each entry is written
  /// as its own length-delimited sub-message under key 0x0A.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "Client_request_message")]
  [global::System.SerializableAttribute]
  public class Client_request_message : global::ProtoBuf.IExtensible {
    public Client_request_message() { }

    /// <summary>
    /// The list comes from the field initializer and has no setter, so protobuf-net fills it
    /// through the getter. It is never null, and decoding into an instance that already has entries
    /// appends to them rather than replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Client_product_request> _request = new global::System.Collections.Generic.List<Client_product_request>();
    [global::ProtoBuf.ProtoMember(1, Name = "request", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<Client_product_request> request {
      get { return _request; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Per-grid entry for Client_request_plant. Unlike Client_product_request it has no only_id, and
  /// tag 3 is an unsigned time that is dropped from the wire when 0.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "Client_request_plant_info")]
  [global::System.SerializableAttribute]
  public class Client_request_plant_info : global::ProtoBuf.IExtensible {
    public Client_request_plant_info() { }

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "cmd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Client_request_cmd cmd {
      get { return _cmd; }
      set { _cmd = value; }
    }
    private Client_request_cmd _cmd;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "grid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint grid {
      get { return _grid; }
      set { _grid = value; }
    }
    private uint _grid;
    /// <summary>
    /// Unsigned here, while the time members of the livestock and factory entries are long, so the
    /// same member name does not mean the same numeric range across these types.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
    public ulong time {
      get { return _time; }
      set { _time = value; }
    }
    private ulong _time;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "product_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
    public uint product_id {
      get { return _product_id; }
      set { _product_id = value; }
    }
    private uint _product_id;
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Uses the same tags 1 to 4 as the plant entry and adds an optional use_diamond flag at tag 5.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "Client_request_fisher_info")]
  [global::System.SerializableAttribute]
  public class Client_request_fisher_info : global::ProtoBuf.IExtensible {
    public Client_request_fisher_info() { }

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "cmd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Client_request_cmd cmd {
      get { return _cmd; }
      set { _cmd = value; }
    }
    private Client_request_cmd _cmd;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "grid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint grid {
      get { return _grid; }
      set { _grid = value; }
    }
    private uint _grid;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
    public ulong time {
      get { return _time; }
      set { _time = value; }
    }
    private ulong _time;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "product_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
    public uint product_id {
      get { return _product_id; }
      set { _product_id = value; }
    }
    private uint _product_id;
    /// <summary>
    /// DataFormat.Default on a bool encodes true as varint 1, so a set flag costs key 0x28 plus
    /// 0x01. False equals the DefaultValue and is omitted, so only set flags reach the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = "use_diamond", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
    public bool use_diamond {
      get { return _use_diamond; }
      set { _use_diamond = value; }
    }
    private bool _use_diamond;
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Wrapper whose repeated list at tag 1 carries fisher entries. An empty list writes nothing, so
  /// an empty wrapper serializes to no bytes apart from any stored extension data.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "Client_request_fisher")]
  [global::System.SerializableAttribute]
  public class Client_request_fisher : global::ProtoBuf.IExtensible {
    public Client_request_fisher() { }

    private readonly global::System.Collections.Generic.List<Client_request_fisher_info> _list = new global::System.Collections.Generic.List<Client_request_fisher_info>();
    [global::ProtoBuf.ProtoMember(1, Name = "list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<Client_request_fisher_info> list {
      get { return _list; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Same shape as Client_request_fisher but for plant entries. Both lists use tag 1, so the bytes
  /// alone do not say which wrapper type they belong to; the receiver must already know the type to
  /// decode into.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "Client_request_plant")]
  [global::System.SerializableAttribute]
  public class Client_request_plant : global::ProtoBuf.IExtensible {
    public Client_request_plant() { }

    private readonly global::System.Collections.Generic.List<Client_request_plant_info> _list = new global::System.Collections.Generic.List<Client_request_plant_info>();
    [global::ProtoBuf.ProtoMember(1, Name = "list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<Client_request_plant_info> list {
      get { return _list; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Livestock entry with required cmd, grid and only_id, an optional signed time and an optional
  /// use_diamond flag.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "Client_request_livestock_pro_info")]
  [global::System.SerializableAttribute]
  public class Client_request_livestock_pro_info : global::ProtoBuf.IExtensible {
    public Client_request_livestock_pro_info() { }

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "cmd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Client_request_cmd cmd {
      get { return _cmd; }
      set { _cmd = value; }
    }
    private Client_request_cmd _cmd;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "grid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint grid {
      get { return _grid; }
      set { _grid = value; }
    }
    private uint _grid;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = "only_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint only_id {
      get { return _only_id; }
      set { _only_id = value; }
    }
    private uint _only_id;
    /// <summary>
    /// A long with TwosComplement is a raw varint, not zigzag, so any negative time such as -1 is
    /// written as ten bytes; a time of 0 equals the DefaultValue and is skipped.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long time {
      get { return _time; }
      set { _time = value; }
    }
    private long _time;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = "use_diamond", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
    public bool use_diamond {
      get { return _use_diamond; }
      set { _use_diamond = value; }
    }
    private bool _use_diamond;
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Wrapper batching livestock entries under tag 1, with the same never-null, append-on-decode
  /// list behaviour as the other wrappers.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "Client_request_livestock_pro")]
  [global::System.SerializableAttribute]
  public class Client_request_livestock_pro : global::ProtoBuf.IExtensible {
    public Client_request_livestock_pro() { }

    private readonly global::System.Collections.Generic.List<Client_request_livestock_pro_info> _list = new global::System.Collections.Generic.List<Client_request_livestock_pro_info>();
    [global::ProtoBuf.ProtoMember(1, Name = "list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<Client_request_livestock_pro_info> list {
      get { return _list; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Factory entry with no cmd member. Grid, only_id, index and product_id are all required, so all
  /// four are written even when zero, which leaves time and use_diamond as the only optional
  /// members.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "Client_request_process_factory_pro_info")]
  [global::System.SerializableAttribute]
  public class Client_request_process_factory_pro_info : global::ProtoBuf.IExtensible {
    public Client_request_process_factory_pro_info() { }

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "grid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint grid {
      get { return _grid; }
      set { _grid = value; }
    }
    private uint _grid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "only_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint only_id {
      get { return _only_id; }
      set { _only_id = value; }
    }
    private uint _only_id;
    /// <summary>
    /// Because index is required, an index of 0 is still sent as key 0x18 followed by 0x00 rather
    /// than being dropped.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = "index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint index {
      get { return _index; }
      set { _index = value; }
    }
    private uint _index;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = "product_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint product_id {
      get { return _product_id; }
      set { _product_id = value; }
    }
    private uint _product_id;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = "time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long time {
      get { return _time; }
      set { _time = value; }
    }
    private long _time;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = "use_diamond", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
    public bool use_diamond {
      get { return _use_diamond; }
      set { _use_diamond = value; }
    }
    private bool _use_diamond;
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Wrapper batching factory entries under tag 1; decoding appends to whatever the list already
  /// holds.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "Client_request_process_factory_pro")]
  [global::System.SerializableAttribute]
  public class Client_request_process_factory_pro : global::ProtoBuf.IExtensible {
    public Client_request_process_factory_pro() { }

    private readonly global::System.Collections.Generic.List<Client_request_process_factory_pro_info> _list = new global::System.Collections.Generic.List<Client_request_process_factory_pro_info>();
    [global::ProtoBuf.ProtoMember(1, Name = "list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<Client_request_process_factory_pro_info> list {
      get { return _list; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Targets a grid by building type and carries any number of index values. The members are
  /// declared out of tag order (type 1, index_list 3, grid 2), but protobuf-net orders output by
  /// tag number, so source order has no effect on the bytes.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "Client_request_reap_factory_pro_info")]
  [global::System.SerializableAttribute]
  public class Client_request_reap_factory_pro_info : global::ProtoBuf.IExtensible {
    public Client_request_reap_factory_pro_info() { }

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public CLIENT_REQUEST_TYPE type {
      get { return _type; }
      set { _type = value; }
    }
    private CLIENT_REQUEST_TYPE _type;

    /// <summary>
    /// Repeated uint without IsPacked, so each index is written with its own key 0x18 and varint:
    /// index_list [0, 2] produces 0x18 0x00 0x18 0x02. Duplicates are kept and list order is
    /// preserved.
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> _index_list = new global::System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMember(3, Name = "index_list", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<uint> index_list {
      get { return _index_list; }
    }

    /// <summary>
    /// Declared after index_list but tagged 2, so on the wire it comes between type and the index
    /// values.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "grid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint grid {
      get { return _grid; }
      set { _grid = value; }
    }
    private uint _grid;
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Per-entry reply that repeats cmd, grid and only_id from Client_product_request and adds a
  /// required status at tag 4. Because of that, product_id sits at tag 5 here but at tag 4 in the
  /// request, so the two types are not wire-compatible even though their member names line up.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "Server_product_response")]
  [global::System.SerializableAttribute]
  public class Server_product_response : global::ProtoBuf.IExtensible {
    public Server_product_response() { }

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "cmd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Client_request_cmd cmd {
      get { return _cmd; }
      set { _cmd = value; }
    }
    private Client_request_cmd _cmd;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "grid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint grid {
      get { return _grid; }
      set { _grid = value; }
    }
    private uint _grid;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = "only_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint only_id {
      get { return _only_id; }
      set { _only_id = value; }
    }
    private uint _only_id;
    /// <summary>
    /// Required, so the status is written even when it holds the enum's zero value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = "status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Server_response_status status {
      get { return _status; }
      set { _status = value; }
    }
    private Server_response_status _status;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = "product_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
    public uint product_id {
      get { return _product_id; }
      set { _product_id = value; }
    }
    private uint _product_id;
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Batch of product replies under tag 1, the same tag Client_request_message uses for its request
  /// list.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "Server_response_message")]
  [global::System.SerializableAttribute]
  public class Server_response_message : global::ProtoBuf.IExtensible {
    public Server_response_message() { }

    private readonly global::System.Collections.Generic.List<Server_product_response> _response = new global::System.Collections.Generic.List<Server_product_response>();
    [global::ProtoBuf.ProtoMember(1, Name = "response", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<Server_product_response> response {
      get { return _response; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Entry keyed by building type and grid. only_id is optional here, unlike in the product and
  /// livestock entries, so an only_id of 0 is left off the wire.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "Client_request_use_diamond_info")]
  [global::System.SerializableAttribute]
  public class Client_request_use_diamond_info : global::ProtoBuf.IExtensible {
    public Client_request_use_diamond_info() { }

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public CLIENT_REQUEST_TYPE type {
      get { return _type; }
      set { _type = value; }
    }
    private CLIENT_REQUEST_TYPE _type;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "grid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint grid {
      get { return _grid; }
      set { _grid = value; }
    }
    private uint _grid;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "only_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
    public uint only_id {
      get { return _only_id; }
      set { _only_id = value; }
    }
    private uint _only_id;
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Wrapper batching use_diamond entries under tag 1.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "Client_request_use_diamond")]
  [global::System.SerializableAttribute]
  public class Client_request_use_diamond : global::ProtoBuf.IExtensible {
    public Client_request_use_diamond() { }

    private readonly global::System.Collections.Generic.List<Client_request_use_diamond_info> _list = new global::System.Collections.Generic.List<Client_request_use_diamond_info>();
    [global::ProtoBuf.ProtoMember(1, Name = "list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<Client_request_use_diamond_info> list {
      get { return _list; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Single move order with a required building type and grid; the destination grid and the
  /// direction are both optional.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "Move_building_postion")]
  [global::System.SerializableAttribute]
  public class Move_building_postion : global::ProtoBuf.IExtensible {
    public Move_building_postion() { }

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "building_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public CLIENT_REQUEST_TYPE building_type {
      get { return _building_type; }
      set { _building_type = value; }
    }
    private CLIENT_REQUEST_TYPE _building_type;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "grid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint grid {
      get { return _grid; }
      set { _grid = value; }
    }
    private uint _grid;
    /// <summary>
    /// A new_grid of 0 equals the DefaultValue and is not sent, so a move to grid 0 looks the same
    /// on the wire as a message with no destination.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "new_grid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
    public uint new_grid {
      get { return _new_grid; }
      set { _new_grid = value; }
    }
    private uint _new_grid;
    /// <summary>
    /// The DefaultValue is DIRECTION_NULL, so a direction holding that value is never written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "direction", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(Building_direction.DIRECTION_NULL)]
    public Building_direction direction {
      get { return _direction; }
      set { _direction = value; }
    }
    private Building_direction _direction;
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Batch of move orders under tag 1; Server_response_move_building carries its reply as a plain
  /// list of statuses.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "Client_request_move_building")]
  [global::System.SerializableAttribute]
  public class Client_request_move_building : global::ProtoBuf.IExtensible {
    public Client_request_move_building() { }

    private readonly global::System.Collections.Generic.List<Move_building_postion> _move_list = new global::System.Collections.Generic.List<Move_building_postion>();
    [global::ProtoBuf.ProtoMember(1, Name = "move_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<Move_building_postion> move_list {
      get { return _move_list; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::ProtoBuf.ProtoContract(Name = "Server_response_move_building")]
  [global::System.SerializableAttribute]
  public class Server_response_move_building : global::ProtoBuf.IExtensible {
    public Server_response_move_building() { }

    /// <summary>
    /// Repeated enum without IsPacked, so each status is its own key 0x08 plus varint, and three
    /// statuses cost three key/value pairs. Entries carry no grid or other identifier, only their
    /// order in the list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Server_response_status> _status = new global::System.Collections.Generic.List<Server_response_status>();
    [global::ProtoBuf.ProtoMember(1, Name = "status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<Server_response_status> status {
      get { return _status; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Extend entry with a required type and grid and an optional use_diamond flag at tag 3, omitted
  /// when false.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "Client_request_extend_info")]
  [global::System.SerializableAttribute]
  public class Client_request_extend_info : global::ProtoBuf.IExtensible {
    public Client_request_extend_info() { }

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public CLIENT_REQUEST_TYPE type {
      get { return _type; }
      set { _type = value; }
    }
    private CLIENT_REQUEST_TYPE _type;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "grid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint grid {
      get { return _grid; }
      set { _grid = value; }
    }
    private uint _grid;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "use_diamond", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
    public bool use_diamond {
      get { return _use_diamond; }
      set { _use_diamond = value; }
    }
    private bool _use_diamond;
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Wrapper batching extend entries under tag 1.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "Client_request_extend")]
  [global::System.SerializableAttribute]
  public class Client_request_extend : global::ProtoBuf.IExtensible {
    public Client_request_extend() { }

    private readonly global::System.Collections.Generic.List<Client_request_extend_info> _list = new global::System.Collections.Generic.List<Client_request_extend_info>();
    [global::ProtoBuf.ProtoMember(1, Name = "list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<Client_request_extend_info> list {
      get { return _list; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// An id and count pair. Both are required, so a need_num of 0 is still written.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "Finish_extend_items")]
  [global::System.SerializableAttribute]
  public class Finish_extend_items : global::ProtoBuf.IExtensible {
    public Finish_extend_items() { }

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "need_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint need_id {
      get { return _need_id; }
      set { _need_id = value; }
    }
    private uint _need_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "need_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint need_num {
      get { return _need_num; }
      set { _need_num = value; }
    }
    private uint _need_num;
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// One required grid plus a repeated list of Finish_extend_items. Grid goes out first because of
  /// its lower tag, and when items is empty only the grid is written.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "Client_request_finish_extend")]
  [global::System.SerializableAttribute]
  public class Client_request_finish_extend : global::ProtoBuf.IExtensible {
    public Client_request_finish_extend() { }

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "grid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint grid {
      get { return _grid; }
      set { _grid = value; }
    }
    private uint _grid;

    /// <summary>
    /// The list is never null and decoding appends to it; clear it before reusing an instance, or
    /// earlier items are serialized again.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Finish_extend_items> _items = new global::System.Collections.Generic.List<Finish_extend_items>();
    [global::ProtoBuf.ProtoMember(2, Name = "items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<Finish_extend_items> items {
      get { return _items; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Reply with one required FINISH_EXTEND_LAND_STATUS at tag 1 and nothing else; any other tags in
  /// the data land in the extension object.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "Server_response_finish_extend")]
  [global::System.SerializableAttribute]
  public class Server_response_finish_extend : global::ProtoBuf.IExtensible {
    public Server_response_finish_extend() { }

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public FINISH_EXTEND_LAND_STATUS status {
      get { return _status; }
      set { _status = value; }
    }
    private FINISH_EXTEND_LAND_STATUS _status;
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Two required uints and no grid member. A prop_num of 0 is still sent, because IsRequired
  /// bypasses the skipping of default values.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "Client_request_buy_prop_used_diamond")]
  [global::System.SerializableAttribute]
  public class Client_request_buy_prop_used_diamond : global::ProtoBuf.IExtensible {
    public Client_request_buy_prop_used_diamond() { }

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "prop_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint prop_id {
      get { return _prop_id; }
      set { _prop_id = value; }
    }
    private uint _prop_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "prop_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint prop_num {
      get { return _prop_num; }
      set { _prop_num = value; }
    }
    private uint _prop_num;
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

#endregion
