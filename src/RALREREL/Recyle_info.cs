/*
 * Pairs a recycle id with a count, both required uints at tags 1 and 2. Game_data holds these
 * pairs in its recyle_info list.
 */
using System;
using ProtoBuf;
namespace RALREREL
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Recyle_info")]
    public partial class Recyle_info : global::ProtoBuf.IExtensible
    {
      private uint _recyle_id;
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="recyle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint recyle_id
      {
        get { return _recyle_id; }
        set { _recyle_id = value; }
      }
      /// <summary>
      /// Required, so a count of 0 is still sent. A reader can tell 0 apart from a missing entry
      /// only by whether the pair is in the list at all.
      /// </summary>
      private uint _recyle_num;
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="recyle_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint recyle_num
      {
        get { return _recyle_num; }
        set { _recyle_num = value; }
      }
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
}
