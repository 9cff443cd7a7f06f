/*
 * Holds the warehouse contents in Game_data: a repeated list of Warehouse_info entries at tag 1
 * and a required capacity at tag 2. The class does not tie capacity to the list's length or
 * counts.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace RALREREL
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Warehouse_data")]
    public partial class Warehouse_data : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// Read-only and never null. Deserializing appends entries, and an empty list writes no field
      /// 1.
      /// </summary>
      private readonly System.Collections.Generic.List<Warehouse_info> _pro_list = new System.Collections.Generic.List<Warehouse_info>();
      [global::ProtoBuf.ProtoMember(1, Name="pro_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public System.Collections.Generic.List<Warehouse_info> pro_list
      {
        get { return _pro_list; }
      }
  
      /// <summary>
      /// Required, so a capacity of 0 is still written.
      /// </summary>
      private uint _capacity;
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="capacity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint capacity
      {
        get { return _capacity; }
        set { _capacity = value; }
      }
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
}
