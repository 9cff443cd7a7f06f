/*
 * Gathers a whole game state into one protobuf-net message with seventeen fields. It holds eleven
 * repeated lists (plants, livestock, factories, special buildings, reproducibles, decorations,
 * fishers, extended plants, recycle entries, terrain and backpack items), two required nested
 * messages (drill and warehouse), and four optional fields (theatre, achievement, guidance text
 * and a free gambling count). Every list is created with the object and has no setter, so
 * deserializing fills it by appending. Reading into an instance that already holds items adds to
 * them rather than replacing them.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace RALREREL
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Game_data")]
    public partial class Game_data : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// Tags 1–4, 6–9, 11, 13 and 16 are repeated fields. An empty list writes nothing, and each
      /// element goes out as its own length-prefixed nested message.
      /// </summary>
      private readonly System.Collections.Generic.List<Game_data_plant_info> _plant = new System.Collections.Generic.List<Game_data_plant_info>();
      [global::ProtoBuf.ProtoMember(1, Name="plant", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public System.Collections.Generic.List<Game_data_plant_info> plant
      {
        get { return _plant; }
      }
      private readonly System.Collections.Generic.List<Game_data_livestock_info> _livestock = new System.Collections.Generic.List<Game_data_livestock_info>();
      [global::ProtoBuf.ProtoMember(2, Name="livestock", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public System.Collections.Generic.List<Game_data_livestock_info> livestock
      {
        get { return _livestock; }
      }
      private readonly System.Collections.Generic.List<Game_data_factory_info> _factory = new System.Collections.Generic.List<Game_data_factory_info>();
      [global::ProtoBuf.ProtoMember(3, Name="factory", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public System.Collections.Generic.List<Game_data_factory_info> factory
      {
        get { return _factory; }
      }
      private readonly System.Collections.Generic.List<Game_data_special_building_info> _special = new System.Collections.Generic.List<Game_data_special_building_info>();
      [global::ProtoBuf.ProtoMember(4, Name="special", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public System.Collections.Generic.List<Game_data_special_building_info> special
      {
        get { return _special; }
      }
  
      /// <summary>
      /// A required nested message with no initializer, so a newly built Game_data holds null here
      /// until a drill record is assigned or read.
      /// </summary>
      private Game_data_drill_info _drill;
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="drill", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public Game_data_drill_info drill
      {
        get { return _drill; }
        set { _drill = value; }
      }
      private readonly System.Collections.Generic.List<Game_data_reproducible> _reproducible = new System.Collections.Generic.List<Game_data_reproducible>();
      [global::ProtoBuf.ProtoMember(6, Name="reproducible", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public System.Collections.Generic.List<Game_data_reproducible> reproducible
      {
        get { return _reproducible; }
      }
  
      private readonly System.Collections.Generic.List<Game_data_decorate_info> _decorate = new System.Collections.Generic.List<Game_data_decorate_info>();
      [global::ProtoBuf.ProtoMember(7, Name="decorate", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public System.Collections.Generic.List<Game_data_decorate_info> decorate
      {
        get { return _decorate; }
      }
  
      private readonly System.Collections.Generic.List<Game_data_fisher_info> _fisher = new System.Collections.Generic.List<Game_data_fisher_info>();
      [global::ProtoBuf.ProtoMember(8, Name="fisher", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public System.Collections.Generic.List<Game_data_fisher_info> fisher
      {
        get { return _fisher; }
      }
  
      private readonly System.Collections.Generic.List<Game_data_extend_plant> _extend_plant = new System.Collections.Generic.List<Game_data_extend_plant>();
      [global::ProtoBuf.ProtoMember(9, Name="extend_plant", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public System.Collections.Generic.List<Game_data_extend_plant> extend_plant
      {
        get { return _extend_plant; }
      }
  
      /// <summary>
      /// The second required nested message. Its product list uses the same Warehouse_info entries
      /// that backpack uses at tag 16.
      /// </summary>
      private Warehouse_data _warehouse;
      [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name="warehouse", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public Warehouse_data warehouse
      {
        get { return _warehouse; }
        set { _warehouse = value; }
      }
      private readonly System.Collections.Generic.List<Recyle_info> _recyle_info = new System.Collections.Generic.List<Recyle_info>();
      [global::ProtoBuf.ProtoMember(11, Name="recyle_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public System.Collections.Generic.List<Recyle_info> recyle_info
      {
        get { return _recyle_info; }
      }
  
      /// <summary>
      /// Optional with null as its default, so a state without theatre data writes no field 12 and
      /// reads back with theatre still null.
      /// </summary>
      private Game_data_theatre _theatre = null;
      [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name="theatre", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.ComponentModel.DefaultValue(null)]
      public Game_data_theatre theatre
      {
        get { return _theatre; }
        set { _theatre = value; }
      }
      private readonly System.Collections.Generic.List<Game_data_terrain_info> _terrain = new System.Collections.Generic.List<Game_data_terrain_info>();
      [global::ProtoBuf.ProtoMember(13, Name="terrain", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public System.Collections.Generic.List<Game_data_terrain_info> terrain
      {
        get { return _terrain; }
      }
  
      /// <summary>
      /// Optional nested message from the QUABEVEX namespace. It defaults to null and is left off
      /// the wire while null.
      /// </summary>
      private QUABEVEX.TownHall_achievement_info _achivement = null;
      [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name="achivement", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.ComponentModel.DefaultValue(null)]
      public QUABEVEX.TownHall_achievement_info achivement
      {
        get { return _achivement; }
        set { _achivement = value; }
      }
      /// <summary>
      /// An optional text field. A value equal to its declared default is not written.
      /// </summary>
      private string _guidance_info = "";
      [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name="guidance_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.ComponentModel.DefaultValue("")]
      public string guidance_info
      {
        get { return _guidance_info; }
        set { _guidance_info = value; }
      }
      private readonly System.Collections.Generic.List<Warehouse_info> _backpack = new System.Collections.Generic.List<Warehouse_info>();
      [global::ProtoBuf.ProtoMember(16, Name="backpack", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public System.Collections.Generic.List<Warehouse_info> backpack
      {
        get { return _backpack; }
      }

      /// <summary>
      /// Optional counter. A count of 0 equals the default and is skipped on write, so a reader
      /// sees 0 both when 0 was sent and when the field was absent.
      /// </summary>
      private uint _free_gambling_count = default(uint);
      [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name="free_gambling_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(uint))]
      public uint free_gambling_count
      {
        get { return _free_gambling_count; }
        set { _free_gambling_count = value; }
      }
  
      /// <summary>
      /// Fields read with unknown tags, such as 18 or higher, are kept here so that writing the
      /// object back out preserves them.
      /// </summary>
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
}
