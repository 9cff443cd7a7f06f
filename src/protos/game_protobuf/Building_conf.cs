/*
 * Bundles every building table into one protobuf message: plant, tree, fisher, livestock, factory,
 * decorate, festival and special, in tags 1 to 8. Each table is a getter-only list created with
 * the instance, so none is ever null and an absent table decodes as an empty list. Decoding
 * appends to the existing lists, so reading twice into the same instance doubles the entries
 * rather than replacing them.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace protos.game_protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Building_conf")]
    public partial class Building_conf : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// Repeated tag 1: each Plant_info is written as its own length-delimited record, and the
      /// wire order follows the order in this list.
      /// </summary>
      private readonly global::System.Collections.Generic.List<Plant_info> _plant = new global::System.Collections.Generic.List<Plant_info>();
      [global::ProtoBuf.ProtoMember(1, Name=@"plant", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<Plant_info> plant
      {
        get { return _plant; }
      }
  
      private readonly global::System.Collections.Generic.List<Tree_info> _tree = new global::System.Collections.Generic.List<Tree_info>();
      [global::ProtoBuf.ProtoMember(2, Name=@"tree", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<Tree_info> tree
      {
        get { return _tree; }
      }
  
      private readonly global::System.Collections.Generic.List<Fisher_info> _fisher = new global::System.Collections.Generic.List<Fisher_info>();
      [global::ProtoBuf.ProtoMember(3, Name=@"fisher", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<Fisher_info> fisher
      {
        get { return _fisher; }
      }
  
      private readonly global::System.Collections.Generic.List<Livestock_info> _livestock = new global::System.Collections.Generic.List<Livestock_info>();
      [global::ProtoBuf.ProtoMember(4, Name=@"livestock", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<Livestock_info> livestock
      {
        get { return _livestock; }
      }
  
      /// <summary>
      /// Holds Building_factory entries. They share tags 1 to 6 with the Building_special entries
      /// in tag 8 but lack the optional reward_diamond.
      /// </summary>
      private readonly global::System.Collections.Generic.List<Building_factory> _factory = new global::System.Collections.Generic.List<Building_factory>();
      [global::ProtoBuf.ProtoMember(5, Name=@"factory", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<Building_factory> factory
      {
        get { return _factory; }
      }
  
      private readonly global::System.Collections.Generic.List<Normal_decorate_info> _decorate = new global::System.Collections.Generic.List<Normal_decorate_info>();
      [global::ProtoBuf.ProtoMember(6, Name=@"decorate", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<Normal_decorate_info> decorate
      {
        get { return _decorate; }
      }
  
      private readonly global::System.Collections.Generic.List<Festival_decorate_info> _festival = new global::System.Collections.Generic.List<Festival_decorate_info>();
      [global::ProtoBuf.ProtoMember(7, Name=@"festival", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<Festival_decorate_info> festival
      {
        get { return _festival; }
      }
  
      /// <summary>
      /// Building_special is the only entry type here with an optional field. An entry read from
      /// this list may carry a reward_diamond of zero simply because the field was absent.
      /// </summary>
      private readonly global::System.Collections.Generic.List<Building_special> _special = new global::System.Collections.Generic.List<Building_special>();
      [global::ProtoBuf.ProtoMember(8, Name=@"special", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<Building_special> special
      {
        get { return _special; }
      }
  
      /// <summary>
      /// Unknown tags, such as a ninth table this type does not declare, are kept here and written
      /// back out on serialization.
      /// </summary>
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
