/*
 * Defines the protobuf-net message contracts for game configuration: the level and experience
 * table, and settings for buildings, decorations, planting, trees, fishing, livestock and houses,
 * plus building upgrade costs. Each class maps numbered tags to uint or int properties, and the
 * serializer matches fields on the wire by those numbers, not by the Name strings, so renaming a
 * property leaves the encoded data unchanged while renumbering a tag does not. Nesting builds the
 * larger tables: Level_config holds Level_with_exp entries, which hold Level_Update_Reward items.
 * Normal_decorate_info points to Dec_Need_Items, a list of Dec_Need_Info. Building_ext_info wraps
 * a Building_base_info plus a list of Building_need_conf. Every class keeps an extension slot so
 * tags it does not declare are carried through a read and a rewrite.
 */
namespace protos.game_protobuf
{
	using ProtoBuf;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	
	// 玩家升级的时候奖励
	[Serializable, ProtoContract(Name="Level_Update_Reward")]
  public class Level_Update_Reward : IExtensible
	{
		/// <summary>
		/// The serializer builds an empty instance through this parameterless constructor and then
		/// assigns each field as its tag is read, so a field absent from the data keeps its initial
		/// value.
		/// </summary>
		public Level_Update_Reward() {}
		
		private uint _product_id;
		/// <summary>
		/// Optional with a default of zero: when product_id is 0 the serializer leaves the field
		/// out entirely, and a reader that finds it missing keeps 0, so an explicit 0 and an absent
		/// id look the same. TwosComplement on a uint is a plain varint; for example, 300 is
		/// written as the two bytes 0xAC 0x02.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name="product_id", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint product_id
		{
			get { return _product_id; }
			set { _product_id = value; }
		}
		private uint _product_count;
		/// <summary>
		/// Same rule as product_id: a count of 0 is not written, so an entry with id 5 and count 0
		/// goes out with only its id field, and one with both values 0 is an empty message.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name="product_count", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint product_count
		{
			get { return _product_count; }
			set { _product_count = value; }
		}
    /// <summary>
    /// Store for fields whose tag numbers this class does not declare; it stays null until the
    /// serializer or a caller asks for it with createIfMissing set to true.
    /// </summary>
    private IExtension extensionObject = null;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      // The field is passed by ref so the helper can create the store on first need and keep it in
      // this instance; with createIfMissing false the result can be null.
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
	}
	
	// 经验/等级配置
	[Serializable, ProtoContract(Name="Level_with_exp")]
  public class Level_with_exp : IExtensible
	{
		public Level_with_exp() {}
		
		private uint _level;
		/// <summary>
		/// Required, unlike the optional fields of Level_Update_Reward: level is written even when
		/// it is 0, so a 0 value still takes up its tag on the wire.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name="level", DataFormat = DataFormat.TwosComplement)]
		public uint level
		{
			get { return _level; }
			set { _level = value; }
		}
		private uint _exp;
		[ProtoMember(2, IsRequired = true, Name="exp", DataFormat = DataFormat.TwosComplement)]
		public uint exp
		{
			get { return _exp; }
			set { _exp = value; }
		}
		private uint _need_exp;
		[ProtoMember(3, IsRequired = true, Name="need_exp", DataFormat = DataFormat.TwosComplement)]
		public uint need_exp
		{
			get { return _need_exp; }
			set { _need_exp = value; }
		}
		private uint _money;
		[ProtoMember(4, IsRequired = true, Name="money", DataFormat = DataFormat.TwosComplement)]
		public uint money
		{
			get { return _money; }
			set { _money = value; }
		}
		private uint _diamond;
		[ProtoMember(5, IsRequired = true, Name="diamond", DataFormat = DataFormat.TwosComplement)]
		public uint diamond
		{
			get { return _diamond; }
			set { _diamond = value; }
		}
		/// <summary>
		/// Repeated field backed by a read-only list. There is no setter, so the serializer appends
		/// each incoming Level_Update_Reward to this existing list. Deserializing into an instance
		/// that already holds entries adds to them rather than replacing them, and an empty list
		/// writes nothing for tag 6.
		/// </summary>
		private readonly List<Level_Update_Reward> _list = new List<Level_Update_Reward>();
		[ProtoMember(6, Name="list", DataFormat = DataFormat.Default)]
		public List<Level_Update_Reward> list
		{
			get { return _list; }
		}
    private IExtension extensionObject = null;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
	}
	
	// 游戏中所有的经验配置
	[Serializable, ProtoContract(Name="Level_config")]
  public class Level_config : IExtensible
	{
		public Level_config() {}
		/// <summary>
		/// Holds the whole level table as one repeated field. Nothing here sorts the entries or
		/// removes duplicates, so they stay in the order they were read or added, and two entries
		/// for the same level are both kept.
		/// </summary>
		private readonly List<Level_with_exp> _conf = new List<Level_with_exp>();
		[ProtoMember(1, Name="conf", DataFormat = DataFormat.Default)]
		public List<Level_with_exp> conf
		{
			get { return _conf; }
		}
    private IExtension extensionObject = null;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
	}
	
	// 建筑配置
	[Serializable, ProtoContract(Name="Building_info")]
  public class Building_info : IExtensible
	{
		public Building_info() {}
		
		private uint _id;
		/// <summary>
		/// All ten fields of this message are required, so each one is written even when its value
		/// is 0.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name="id", DataFormat = DataFormat.TwosComplement)]
		public uint id
		{
			get { return _id; }
			set { _id = value; }
		}
		private uint _level;
		[ProtoMember(2, IsRequired = true, Name="level", DataFormat = DataFormat.TwosComplement)]
		public uint level
		{
			get { return _level; }
			set { _level = value; }
		}
		private uint _prosperity;
		[ProtoMember(3, IsRequired = true, Name="prosperity", DataFormat = DataFormat.TwosComplement)]
		public uint prosperity
		{
			get { return _prosperity; }
			set { _prosperity = value; }
		}
		private uint _money;
		[ProtoMember(4, IsRequired = true, Name="money", DataFormat = DataFormat.TwosComplement)]
		public uint money
		{
			get { return _money; }
			set { _money = value; }
		}
		private uint _diamond;
		[ProtoMember(5, IsRequired = true, Name="diamond", DataFormat = DataFormat.TwosComplement)]
		public uint diamond
		{
			get { return _diamond; }
			set { _diamond = value; }
		}
		private uint _condition;
		[ProtoMember(6, IsRequired = true, Name="condition", DataFormat = DataFormat.TwosComplement)]
		public uint condition
		{
			get { return _condition; }
			set { _condition = value; }
		}
		private uint _reward_pro;
		[ProtoMember(7, IsRequired = true, Name="reward_pro", DataFormat = DataFormat.TwosComplement)]
		public uint reward_pro
		{
			get { return _reward_pro; }
			set { _reward_pro = value; }
		}
		private uint _reward_exp;
		[ProtoMember(8, IsRequired = true, Name="reward_exp", DataFormat = DataFormat.TwosComplement)]
		public uint reward_exp
		{
			get { return _reward_exp; }
			set { _reward_exp = value; }
		}
		private uint _reward_money;
		[ProtoMember(9, IsRequired = true, Name="reward_money", DataFormat = DataFormat.TwosComplement)]
		public uint reward_money
		{
			get { return _reward_money; }
			set { _reward_money = value; }
		}
		private uint _max_count;
		[ProtoMember(10, IsRequired = true, Name="max_count", DataFormat = DataFormat.TwosComplement)]
		public uint max_count
		{
			get { return _max_count; }
			set { _max_count = value; }
		}
    private IExtension extensionObject = null;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
	}
	
	// 装饰的基础配置
	[Serializable, ProtoContract(Name="Normal_decorate_info")]
  public class Normal_decorate_info : IExtensible
	{
		public Normal_decorate_info() {}
		
		private uint _id;
		[ProtoMember(1, IsRequired = true, Name="id", DataFormat = DataFormat.TwosComplement)]
		public uint id
		{
			get { return _id; }
			set { _id = value; }
		}
		private uint _money;
		[ProtoMember(2, IsRequired = true, Name="money", DataFormat = DataFormat.TwosComplement)]
		public uint money
		{
			get { return _money; }
			set { _money = value; }
		}
		private uint _diamond;
		[ProtoMember(3, IsRequired = true, Name="diamond", DataFormat = DataFormat.TwosComplement)]
		public uint diamond
		{
			get { return _diamond; }
			set { _diamond = value; }
		}
		private uint _level;
		[ProtoMember(4, IsRequired = true, Name="level", DataFormat = DataFormat.TwosComplement)]
		public uint level
		{
			get { return _level; }
			set { _level = value; }
		}
		private uint _reward_pro;
		[ProtoMember(5, IsRequired = true, Name="reward_pro", DataFormat = DataFormat.TwosComplement)]
		public uint reward_pro
		{
			get { return _reward_pro; }
			set { _reward_pro = value; }
		}
		private uint _max_count;
		[ProtoMember(6, IsRequired = true, Name="max_count", DataFormat = DataFormat.TwosComplement)]
		public uint max_count
		{
			get { return _max_count; }
			set { _max_count = value; }
		}
		/// <summary>
		/// Optional nested message that defaults to null. When it is null, nothing is written for
		/// tag 7, and after reading data without that tag the property stays null, so callers must
		/// check for null before reaching need_info.
		/// </summary>
		private Dec_Need_Items _need_items = null;
		[ProtoMember(7, IsRequired = false, Name="need_items", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public Dec_Need_Items need_items
		{
			get { return _need_items; }
			set { _need_items = value; }
		}
    private IExtension extensionObject = null;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
	}
	
	// 装饰的材料需求
	[Serializable, ProtoContract(Name="Dec_Need_Items")]
  public class Dec_Need_Items : IExtensible
	{
		public Dec_Need_Items() {}
		/// <summary>
		/// The list is wrapped in its own message so that Normal_decorate_info can hold it as a
		/// single nullable field. That keeps "no requirement block" (null) apart from "a block with
		/// no items" (an empty list), which a bare repeated field could not tell apart.
		/// </summary>
		private readonly List<Dec_Need_Info> _need_info = new List<Dec_Need_Info>();
		[ProtoMember(1, Name="need_info", DataFormat = DataFormat.Default)]
		public List<Dec_Need_Info> need_info
		{
			get { return _need_info; }
		}
    private IExtension extensionObject = null;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
	}
	
	// 指定装饰的 需求
	[Serializable, ProtoContract(Name="Dec_Need_Info")]
  public class Dec_Need_Info : IExtensible
	{
		public Dec_Need_Info() {}
		
		private uint _need_id;
		/// <summary>
		/// Optional with a default of zero, like the fields of Level_Update_Reward: a need_id or
		/// need_count of 0 is not written, and a missing value reads back as 0.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name="need_id", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
      public uint need_id
		{
			get { return _need_id; }
			set { _need_id = value; }
		}
		private uint _need_count;
		[ProtoMember(2, IsRequired = false, Name="need_count", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
      public uint need_count
		{
			get { return _need_count; }
			set { _need_count = value; }
		}
    private IExtension extensionObject = null;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
	}
	
	// 种菜/种植物的基础配置
	[Serializable, ProtoContract(Name="Plant_info")]
  public class Plant_info : IExtensible
	{
		public Plant_info() {}
		
		private uint _index;
		[ProtoMember(1, IsRequired = true, Name="index", DataFormat = DataFormat.TwosComplement)]
      public uint index
		{
			get { return _index; }
			set { _index = value; }
		}
		private uint _need_pro;
		[ProtoMember(2, IsRequired = true, Name="need_pro", DataFormat = DataFormat.TwosComplement)]
      public uint need_pro
		{
			get { return _need_pro; }
			set { _need_pro = value; }
		}
		private uint _reward_exp;
		[ProtoMember(3, IsRequired = true, Name="reward_exp", DataFormat = DataFormat.TwosComplement)]
      public uint reward_exp
		{
			get { return _reward_exp; }
			set { _reward_exp = value; }
		}
    private IExtension extensionObject = null;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
	}
	
	// 植树的基础配置
	[Serializable, ProtoContract(Name="Tree_info")]
  public class Tree_info : IExtensible
	{
		public Tree_info() {}
		
		private uint _id;
		[ProtoMember(1, IsRequired = true, Name="id", DataFormat = DataFormat.TwosComplement)]
      public uint id
		{
			get { return _id; }
			set { _id = value; }
		}
		private uint _money;
		[ProtoMember(2, IsRequired = true, Name="money", DataFormat = DataFormat.TwosComplement)]
      public uint money
		{
			get { return _money; }
			set { _money = value; }
		}
		private uint _daimond;
		/// <summary>
		/// The wire name is spelled daimond here, while other classes use diamond. Code must use
		/// this property name; because tag 3 is what the serializer matches, the spelling has no
		/// effect on the encoded data.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name="daimond", DataFormat = DataFormat.TwosComplement)]
      public uint daimond
		{
			get { return _daimond; }
			set { _daimond = value; }
		}
		private uint _level;
		[ProtoMember(4, IsRequired = true, Name="level", DataFormat = DataFormat.TwosComplement)]
      public uint level
		{
			get { return _level; }
			set { _level = value; }
		}
		private uint _reward_exp;
		[ProtoMember(5, IsRequired = true, Name="reward_exp", DataFormat = DataFormat.TwosComplement)]
      public uint reward_exp
		{
			get { return _reward_exp; }
			set { _reward_exp = value; }
		}
    private IExtension extensionObject = null;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
	}
	
	// 钓鱼的基础配置
	[Serializable, ProtoContract(Name="Fisher_info")]
  public class Fisher_info : IExtensible
	{
		public Fisher_info() {}
		
		private uint _id;
		[ProtoMember(1, IsRequired = true, Name="id", DataFormat = DataFormat.TwosComplement)]
      public uint id
		{
			get { return _id; }
			set { _id = value; }
		}
		private uint _money;
		[ProtoMember(2, IsRequired = true, Name="money", DataFormat = DataFormat.TwosComplement)]
      public uint money
		{
			get { return _money; }
			set { _money = value; }
		}
		private uint _level;
		[ProtoMember(3, IsRequired = true, Name="level", DataFormat = DataFormat.TwosComplement)]
      public uint level
		{
			get { return _level; }
			set { _level = value; }
		}
		private uint _reward_exp;
		[ProtoMember(4, IsRequired = true, Name="reward_exp", DataFormat = DataFormat.TwosComplement)]
      public uint reward_exp
		{
			get { return _reward_exp; }
			set { _reward_exp = value; }
		}
		private uint _reward_master_money;
		[ProtoMember(5, IsRequired = true, Name="reward_master_money", DataFormat = DataFormat.TwosComplement)]
      public uint reward_master_money
		{
			get { return _reward_master_money; }
			set { _reward_master_money = value; }
		}
		private uint _reward_pro;
		[ProtoMember(6, IsRequired = true, Name="reward_pro", DataFormat = DataFormat.TwosComplement)]
      public uint reward_pro
		{
			get { return _reward_pro; }
			set { _reward_pro = value; }
		}
    private IExtension extensionObject = null;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
	}
	
	/// <summary>
	/// Every field of this message is required and is written as a varint, including any that are
	/// 0.
	/// </summary>
	[Serializable, ProtoContract(Name="Livestock_info")]
  public class Livestock_info : IExtensible
	{
		public Livestock_info() {}
		
		private uint _id;
		[ProtoMember(1, IsRequired = true, Name="id", DataFormat = DataFormat.TwosComplement)]
      public uint id
		{
			get { return _id; }
			set { _id = value; }
		}
		private uint _time;
		[ProtoMember(2, IsRequired = true, Name="time", DataFormat = DataFormat.TwosComplement)]
      public uint time
		{
			get { return _time; }
			set { _time = value; }
		}
		private uint _money;
		[ProtoMember(3, IsRequired = true, Name="money", DataFormat = DataFormat.TwosComplement)]
      public uint money
		{
			get { return _money; }
			set { _money = value; }
		}
		private uint _level;
		[ProtoMember(4, IsRequired = true, Name="level", DataFormat = DataFormat.TwosComplement)]
      public uint level
		{
			get { return _level; }
			set { _level = value; }
		}
		private uint _reward_exp;
		[ProtoMember(5, IsRequired = true, Name="reward_exp", DataFormat = DataFormat.TwosComplement)]
      public uint reward_exp
		{
			get { return _reward_exp; }
			set { _reward_exp = value; }
		}
		private uint _reward_pro;
		[ProtoMember(6, IsRequired = true, Name="reward_pro", DataFormat = DataFormat.TwosComplement)]
      public uint reward_pro
		{
			get { return _reward_pro; }
			set { _reward_pro = value; }
		}
    private IExtension extensionObject = null;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
	}
	
	// 节日装饰的基础配置
	[Serializable, ProtoContract(Name="Festival_decorate_info")]
  public class Festival_decorate_info : IExtensible
	{
		public Festival_decorate_info() {}
		
		private uint _id;
		[ProtoMember(1, IsRequired = true, Name="id", DataFormat = DataFormat.TwosComplement)]
      public uint id
		{
			get { return _id; }
			set { _id = value; }
		}
		private uint _count;
		[ProtoMember(2, IsRequired = true, Name="count", DataFormat = DataFormat.TwosComplement)]
      public uint count
		{
			get { return _count; }
			set { _count = value; }
		}
		private uint _reward_exp;
		[ProtoMember(3, IsRequired = true, Name="reward_exp", DataFormat = DataFormat.TwosComplement)]
      public uint reward_exp
		{
			get { return _reward_exp; }
			set { _reward_exp = value; }
		}
		private uint _reward_pro;
		[ProtoMember(4, IsRequired = true, Name="reward_pro", DataFormat = DataFormat.TwosComplement)]
      public uint reward_pro
		{
			get { return _reward_pro; }
			set { _reward_pro = value; }
		}
		private uint _max_count;
		[ProtoMember(5, IsRequired = true, Name="max_count", DataFormat = DataFormat.TwosComplement)]
      public uint max_count
		{
			get { return _max_count; }
			set { _max_count = value; }
		}
    private IExtension extensionObject = null;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
	}
	
	// 建造型基本信息配置
	[Serializable, ProtoContract(Name="Building_base_info")]
  public class Building_base_info : IExtensible
	{
		public Building_base_info() {}
		
		private uint _id;
		[ProtoMember(1, IsRequired = true, Name="id", DataFormat = DataFormat.TwosComplement)]
      public uint id
		{
			get { return _id; }
			set { _id = value; }
		}
		private uint _money;
		[ProtoMember(2, IsRequired = true, Name="money", DataFormat = DataFormat.TwosComplement)]
      public uint money
		{
			get { return _money; }
			set { _money = value; }
		}
		private uint _time;
		[ProtoMember(3, IsRequired = true, Name="time", DataFormat = DataFormat.TwosComplement)]
      public uint time
		{
			get { return _time; }
			set { _time = value; }
		}
		private uint _level;
		[ProtoMember(4, IsRequired = true, Name="level", DataFormat = DataFormat.TwosComplement)]
      public uint level
		{
			get { return _level; }
			set { _level = value; }
		}
		private uint _exp;
		[ProtoMember(5, IsRequired = true, Name="exp", DataFormat = DataFormat.TwosComplement)]
      public uint exp
		{
			get { return _exp; }
			set { _exp = value; }
		}
		private uint _reward_pro;
		[ProtoMember(6, IsRequired = true, Name="reward_pro", DataFormat = DataFormat.TwosComplement)]
      public uint reward_pro
		{
			get { return _reward_pro; }
			set { _reward_pro = value; }
		}
		private uint _max_count;
		/// <summary>
		/// Tag 7 is not declared in this class, so max_count takes tag 8. Data carrying a tag 7
		/// field is kept in the extension store below rather than in any property.
		/// </summary>
		[ProtoMember(8, IsRequired = true, Name="max_count", DataFormat = DataFormat.TwosComplement)]
      public uint max_count
		{
			get { return _max_count; }
			set { _max_count = value; }
		}
    private IExtension extensionObject = null;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
	}
	
	// 房屋型基本信息配置
	[Serializable, ProtoContract(Name="House_info")]
  public class House_info : IExtensible
	{
		public House_info() {}
		
		private uint _id;
		[ProtoMember(1, IsRequired = true, Name="id", DataFormat = DataFormat.TwosComplement)]
      public uint id
		{
			get { return _id; }
			set { _id = value; }
		}
		private uint _time;
		[ProtoMember(2, IsRequired = true, Name="time", DataFormat = DataFormat.TwosComplement)]
      public uint time
		{
			get { return _time; }
			set { _time = value; }
		}
		private uint _money;
		[ProtoMember(3, IsRequired = true, Name="money", DataFormat = DataFormat.TwosComplement)]
      public uint money
		{
			get { return _money; }
			set { _money = value; }
		}
		private uint _max_count;
		[ProtoMember(4, IsRequired = true, Name="max_count", DataFormat = DataFormat.TwosComplement)]
      public uint max_count
		{
			get { return _max_count; }
			set { _max_count = value; }
		}
		private uint _level;
		[ProtoMember(5, IsRequired = true, Name="level", DataFormat = DataFormat.TwosComplement)]
      public uint level
		{
			get { return _level; }
			set { _level = value; }
		}
		private uint _exp;
		[ProtoMember(6, IsRequired = true, Name="exp", DataFormat = DataFormat.TwosComplement)]
      public uint exp
		{
			get { return _exp; }
			set { _exp = value; }
		}
		private uint _reward_pro;
		[ProtoMember(7, IsRequired = true, Name="reward_pro", DataFormat = DataFormat.TwosComplement)]
      public uint reward_pro
		{
			get { return _reward_pro; }
			set { _reward_pro = value; }
		}
    private IExtension extensionObject = null;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
	}
	
	// 建造升级基础的消耗
	[Serializable, ProtoContract(Name="Building_need_conf")]
  public class Building_need_conf : IExtensible
	{
		public Building_need_conf() {}
		
		/// <summary>
		/// Signed int with TwosComplement. Non-negative values encode the same way as the uint
		/// fields, but a negative value such as -1 is sign-extended to 64 bits and takes 10 bytes
		/// on the wire. Switching to ZigZag would shorten it but would also change the encoding
		/// that existing data uses.
		/// </summary>
		private int _id;
		[ProtoMember(1, IsRequired = true, Name="id", DataFormat = DataFormat.TwosComplement)]
      public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		private int _count;
		[ProtoMember(2, IsRequired = true, Name="count", DataFormat = DataFormat.TwosComplement)]
      public int count
		{
			get { return _count; }
			set { _count = value; }
		}
    private IExtension extensionObject = null;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
	}
	
	// 建造型信息配置2
	[Serializable, ProtoContract(Name="Building_ext_info")]
  public class Building_ext_info : IExtensible
	{
		public Building_ext_info() {}
		
		private Building_base_info _base;
		/// <summary>
		/// The @ prefix escapes the C# keyword base so the property can match the wire name.
		/// Nothing in this class creates the nested Building_base_info, so it is null until it is
		/// assigned or read from data.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name="base", DataFormat = DataFormat.Default)]
      public Building_base_info @base
		{
			get { return _base; }
			set { _base = value; }
		}
		private uint _need_pro;
		[ProtoMember(2, IsRequired = true, Name="need_pro", DataFormat = DataFormat.TwosComplement)]
      public uint need_pro
		{
			get { return _need_pro; }
			set { _need_pro = value; }
		}
		/// <summary>
		/// Per-item costs, each an id and count pair. Like the other read-only lists, the
		/// serializer appends to this list when reading, and an empty list writes nothing for tag
		/// 3.
		/// </summary>
		private readonly List<Building_need_conf> _conf = new List<Building_need_conf>();
		[ProtoMember(3, Name="conf", DataFormat = DataFormat.Default)]
		public List<Building_need_conf> conf
		{
			get { return _conf; }
		}
		private uint _reward_master_money;
		[ProtoMember(4, IsRequired = true, Name="reward_master_money", DataFormat = DataFormat.TwosComplement)]
      public uint reward_master_money
		{
			get { return _reward_master_money; }
			set { _reward_master_money = value; }
		}
    private IExtension extensionObject = null;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
	}
}
