/*
 * Response payload for the friend module: a status, three lists of Friends_module_items_info,
 * per-user count entries, a list of ids in thumbs_up_list and a friend total. The lists are
 * readonly and get-only, so protobuf-net fills them by appending to the instances created here.
 * Callers change them in place rather than replacing them.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace PRITANIA
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Friends_module_info")]
    public partial class Friends_module_info : global::ProtoBuf.IExtensible
    {
      private FRIEND_MODULE_ACT_RETURN_STATUS _status;
      /// <summary>
      /// Required. Only 1 and 2 are named, and a new instance holds 0 until it is set.
      /// </summary>
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public FRIEND_MODULE_ACT_RETURN_STATUS status
      {
        get { return _status; }
        set { _status = value; }
      }
      /// <summary>
      /// Created empty at construction, so the getter never returns null. If the field is absent on
      /// the wire, the list simply stays empty.
      /// </summary>
      private readonly global::System.Collections.Generic.List<Friends_module_items_info> _friends_module_items_list = new global::System.Collections.Generic.List<Friends_module_items_info>();
      [global::ProtoBuf.ProtoMember(2, Name=@"friends_module_items_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<Friends_module_items_info> friends_module_items_list
      {
        get { return _friends_module_items_list; }
      }
  
      private readonly global::System.Collections.Generic.List<Friends_module_items_info> _friends_module_items_last_list = new global::System.Collections.Generic.List<Friends_module_items_info>();
      [global::ProtoBuf.ProtoMember(3, Name=@"friends_module_items_last_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<Friends_module_items_info> friends_module_items_last_list
      {
        get { return _friends_module_items_last_list; }
      }
  
      private readonly global::System.Collections.Generic.List<Friends_module_items_info> _recommend_list = new global::System.Collections.Generic.List<Friends_module_items_info>();
      [global::ProtoBuf.ProtoMember(4, Name=@"recommend_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<Friends_module_items_info> recommend_list
      {
        get { return _recommend_list; }
      }
  
      /// <summary>
      /// Entries keep the order they arrive in, and nothing here merges duplicate user ids.
      /// </summary>
      private readonly global::System.Collections.Generic.List<Friends_help_count_info> _count_info = new global::System.Collections.Generic.List<Friends_help_count_info>();
      [global::ProtoBuf.ProtoMember(5, Name=@"count_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<Friends_help_count_info> count_info
      {
        get { return _count_info; }
      }
  
      private readonly global::System.Collections.Generic.List<uint> _thumbs_up_list = new global::System.Collections.Generic.List<uint>();
      /// <summary>
      /// Ids are written unpacked, as one tag and varint per entry, because IsPacked isn't set.
      /// </summary>
      [global::ProtoBuf.ProtoMember(6, Name=@"thumbs_up_list", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public global::System.Collections.Generic.List<uint> thumbs_up_list
      {
        get { return _thumbs_up_list; }
      }
  
      private uint _friend_count;
      /// <summary>
      /// Optional with a default of 0. A zero count is omitted when written, and a message without
      /// it reads back as 0.
      /// </summary>
      [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"friend_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(uint))]
      public uint friend_count
      {
        get { return _friend_count; }
        set { _friend_count = value; }
      }
      /// <summary>
      /// Keeps wire fields beyond numbers 1 to 7 so they survive being read and written again.
      /// </summary>
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
