/*
 * A protobuf-net message with two repeated Gambling_Info lists, slot_machine under tag 1 and
 * turn_table under tag 2. Any fields this contract does not declare go into an extension object,
 * so they survive a read followed by a write.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace DRAVODOR
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Gambling_Config")]
    public partial class Gambling_Config : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// Get-only and created along with the object, so it is never null. protobuf-net fills it by
      /// adding the decoded items, and an absent field leaves it empty.
      /// </summary>
      private readonly global::System.Collections.Generic.List<Gambling_Info> _slot_machine = new global::System.Collections.Generic.List<Gambling_Info>();
      [global::ProtoBuf.ProtoMember(1, Name=@"slot_machine", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<Gambling_Info> slot_machine
      {
        get { return _slot_machine; }
      }
  
      private readonly global::System.Collections.Generic.List<Gambling_Info> _turn_table = new global::System.Collections.Generic.List<Gambling_Info>();
      [global::ProtoBuf.ProtoMember(2, Name=@"turn_table", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<Gambling_Info> turn_table
      {
        get { return _turn_table; }
      }
  
      /// <summary>
      /// Created only on request, through GetExtensionObject with createIfMissing set to true.
      /// </summary>
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
