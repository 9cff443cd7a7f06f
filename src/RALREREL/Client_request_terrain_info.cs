/*
 * Wraps a repeated list of Client_request_terrain entries at tag 1, so one request can carry
 * several terrain cells.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace RALREREL
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Client_request_terrain_info")]
    public partial class Client_request_terrain_info : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// The list is created with the object and has no setter. Deserializing therefore appends
      /// entries to it, and the list is never null. An empty list writes no field at all.
      /// </summary>
      private readonly System.Collections.Generic.List<Client_request_terrain> _terrain_list = new System.Collections.Generic.List<Client_request_terrain>();
      [global::ProtoBuf.ProtoMember(1, Name="terrain_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public System.Collections.Generic.List<Client_request_terrain> terrain_list
      {
        get { return _terrain_list; }
      }
  
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
}
