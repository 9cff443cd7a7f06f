#pragma warning disable 1591, 0612
#region Designer generated code

namespace DRAVODOR {

  #region Messages
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name=@"Inter_Product")]
  public partial class Inter_Product : global::ProtoBuf.IExtensible {
    private uint _product_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"product_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint product_id {
      get { return _product_id; }
      set { _product_id = value; }
    }

    private uint _reward_exp;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"reward_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint reward_exp {
      get { return _reward_exp; }
      set { _reward_exp = value; }
    }
    private uint _level;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint level {
      get { return _level; }
      set { _level = value; }
    }
    private uint _difficulty_value;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"difficulty_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint difficulty_value {
      get { return _difficulty_value; }
      set { _difficulty_value = value; }
    }
    private uint _min_count;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"min_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint min_count {
      get { return _min_count; }
      set { _min_count = value; }
    }
    private uint _max_count;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"max_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint max_count {
      get { return _max_count; }
      set { _max_count = value; }
    }
    private uint _final_min_count;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"final_min_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint final_min_count {
      get { return _final_min_count; }
      set { _final_min_count = value; }
    }
    private uint _final_max_count;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"final_max_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint final_max_count {
      get { return _final_max_count; }
      set { _final_max_count = value; }
    }
    private uint _min_grow_value;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"min_grow_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint min_grow_value {
      get { return _min_grow_value; }
      set { _min_grow_value = value; }
    }
    private uint _max_grow_value;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"max_grow_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint max_grow_value {
      get { return _max_grow_value; }
      set { _max_grow_value = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name=@"Inter_User_Level_Info")]
  public partial class Inter_User_Level_Info : global::ProtoBuf.IExtensible {
    private uint _user_level;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"user_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint user_level {
      get { return _user_level; }
      set { _user_level = value; }
    }
    private uint _aver_difficulty_value;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"aver_difficulty_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint aver_difficulty_value {
      get { return _aver_difficulty_value; }
      set { _aver_difficulty_value = value; }
    }
    private uint _min_diamond_count;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"min_diamond_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint min_diamond_count {
      get { return _min_diamond_count; }
      set { _min_diamond_count = value; }
    }
    private uint _max_diamond_count;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"max_diamond_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint max_diamond_count {
      get { return _max_diamond_count; }
      set { _max_diamond_count = value; }
    }
    private readonly global::System.Collections.Generic.List<uint> _pro_list = new global::System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMember(5, Name=@"pro_list", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> pro_list {
      get { return _pro_list; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name=@"Inter_Ticket_Config")]
  public partial class Inter_Ticket_Config : global::ProtoBuf.IExtensible {
    private readonly global::System.Collections.Generic.List<Inter_Product> _product = new global::System.Collections.Generic.List<Inter_Product>();
    [global::ProtoBuf.ProtoMember(1, Name=@"product", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Inter_Product> product {
      get { return _product; }
    }

    private readonly global::System.Collections.Generic.List<Inter_User_Level_Info> _level = new global::System.Collections.Generic.List<Inter_User_Level_Info>();
    [global::ProtoBuf.ProtoMember(2, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Inter_User_Level_Info> level {
      get { return _level; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name=@"Black_ticket_normal_need")]
  public partial class Black_ticket_normal_need : global::ProtoBuf.IExtensible {
    private uint _product_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"product_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint product_id {
      get { return _product_id; }
      set { _product_id = value; }
    }
    private uint _level;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint level {
      get { return _level; }
      set { _level = value; }
    }
    private uint _product_value;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"product_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint product_value {
      get { return _product_value; }
      set { _product_value = value; }
    }
    private uint _min_count;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"min_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint min_count {
      get { return _min_count; }
      set { _min_count = value; }
    }
    private uint _max_count;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"max_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint max_count {
      get { return _max_count; }
      set { _max_count = value; }
    }
    private uint _index;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint index {
      get { return _index; }
      set { _index = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name=@"Black_ticket_normal_reward")]
  public partial class Black_ticket_normal_reward : global::ProtoBuf.IExtensible {
    private uint _product_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"product_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint product_id {
      get { return _product_id; }
      set { _product_id = value; }
    }
    private uint _level;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint level {
      get { return _level; }
      set { _level = value; }
    }
    private uint _product_value;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"product_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint product_value {
      get { return _product_value; }
      set { _product_value = value; }
    }
    private uint _min_count;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"min_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint min_count {
      get { return _min_count; }
      set { _min_count = value; }
    }
    private uint _max_count;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"max_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint max_count {
      get { return _max_count; }
      set { _max_count = value; }
    }
    private uint _index;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint index {
      get { return _index; }
      set { _index = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name=@"Black_ticket_normal_level")]
  public partial class Black_ticket_normal_level : global::ProtoBuf.IExtensible {
    private uint _user_level;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"user_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint user_level {
      get { return _user_level; }
      set { _user_level = value; }
    }
    private readonly global::System.Collections.Generic.List<uint> _pro_list = new global::System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMember(2, Name=@"pro_list", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> pro_list {
      get { return _pro_list; }
    }

    private uint _index;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint index {
      get { return _index; }
      set { _index = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name=@"Black_ticket_limit_need")]
  public partial class Black_ticket_limit_need : global::ProtoBuf.IExtensible {
    private uint _index;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint index {
      get { return _index; }
      set { _index = value; }
    }
    private uint _product_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"product_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint product_id {
      get { return _product_id; }
      set { _product_id = value; }
    }
    private uint _level;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint level {
      get { return _level; }
      set { _level = value; }
    }
    private ulong _time;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong time {
      get { return _time; }
      set { _time = value; }
    }
    private uint _diamond;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint diamond {
      get { return _diamond; }
      set { _diamond = value; }
    }
    private uint _min_count;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"min_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint min_count {
      get { return _min_count; }
      set { _min_count = value; }
    }
    private uint _max_count;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"max_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint max_count {
      get { return _max_count; }
      set { _max_count = value; }
    }
    private uint _product_value;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"product_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint product_value {
      get { return _product_value; }
      set { _product_value = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name=@"Black_ticket_limit_reward")]
  public partial class Black_ticket_limit_reward : global::ProtoBuf.IExtensible {
    private uint _product_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"product_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint product_id {
      get { return _product_id; }
      set { _product_id = value; }
    }
    private uint _level;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint level {
      get { return _level; }
      set { _level = value; }
    }
    private uint _product_value;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"product_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint product_value {
      get { return _product_value; }
      set { _product_value = value; }
    }
    private uint _min_count;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"min_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint min_count {
      get { return _min_count; }
      set { _min_count = value; }
    }
    private uint _max_count;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"max_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint max_count {
      get { return _max_count; }
      set { _max_count = value; }
    }
    private uint _index;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint index {
      get { return _index; }
      set { _index = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name=@"Black_ticket_limit_level")]
  public partial class Black_ticket_limit_level : global::ProtoBuf.IExtensible {
    private uint _index;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint index {
      get { return _index; }
      set { _index = value; }
    }
    private uint _user_level;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"user_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint user_level {
      get { return _user_level; }
      set { _user_level = value; }
    }
    private readonly global::System.Collections.Generic.List<uint> _pro_list = new global::System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMember(3, Name=@"pro_list", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> pro_list {
      get { return _pro_list; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name=@"Black_ticket_config")]
  public partial class Black_ticket_config : global::ProtoBuf.IExtensible {
    private readonly global::System.Collections.Generic.List<Black_ticket_normal_need> _normal_need = new global::System.Collections.Generic.List<Black_ticket_normal_need>();
    [global::ProtoBuf.ProtoMember(1, Name=@"normal_need", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Black_ticket_normal_need> normal_need {
      get { return _normal_need; }
    }

    private readonly global::System.Collections.Generic.List<Black_ticket_normal_reward> _normal_reward = new global::System.Collections.Generic.List<Black_ticket_normal_reward>();
    [global::ProtoBuf.ProtoMember(2, Name=@"normal_reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Black_ticket_normal_reward> normal_reward {
      get { return _normal_reward; }
    }

    private readonly global::System.Collections.Generic.List<Black_ticket_normal_level> _normal_level = new global::System.Collections.Generic.List<Black_ticket_normal_level>();
    [global::ProtoBuf.ProtoMember(3, Name=@"normal_level", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Black_ticket_normal_level> normal_level {
      get { return _normal_level; }
    }

    private readonly global::System.Collections.Generic.List<Black_ticket_limit_need> _limit_need = new global::System.Collections.Generic.List<Black_ticket_limit_need>();
    [global::ProtoBuf.ProtoMember(4, Name=@"limit_need", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Black_ticket_limit_need> limit_need {
      get { return _limit_need; }
    }

    private readonly global::System.Collections.Generic.List<Black_ticket_limit_reward> _limit_reward = new global::System.Collections.Generic.List<Black_ticket_limit_reward>();
    [global::ProtoBuf.ProtoMember(5, Name=@"limit_reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Black_ticket_limit_reward> limit_reward {
      get { return _limit_reward; }
    }

    private readonly global::System.Collections.Generic.List<Black_ticket_limit_level> _limit_level = new global::System.Collections.Generic.List<Black_ticket_limit_level>();
    [global::ProtoBuf.ProtoMember(6, Name=@"limit_level", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Black_ticket_limit_level> limit_level {
      get { return _limit_level; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  #endregion

}

#endregion Designer generated code
