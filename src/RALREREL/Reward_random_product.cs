/*
 * Pairs a reward id with a quantity, both required, and is used as the optional product inside
 * Client_request_theatre.
 */
using System;
using ProtoBuf;
namespace RALREREL
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Reward_random_product")]
    public partial class Reward_random_product : global::ProtoBuf.IExtensible
    {
      private uint _reward_id;
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="reward_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint reward_id
      {
        get { return _reward_id; }
        set { _reward_id = value; }
      }
      /// <summary>
      /// Written even when 0, because the field is required, unlike the optional product that wraps
      /// it.
      /// </summary>
      private uint _reward_num;
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="reward_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint reward_num
      {
        get { return _reward_num; }
        set { _reward_num = value; }
      }
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
