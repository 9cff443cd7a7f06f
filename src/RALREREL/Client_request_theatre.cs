/*
 * Carries a theatre request: a required THEATRE_REWARD_TYPE, an optional Reward_random_product and
 * an optional next_time value. Each optional field is left off the wire when it equals its
 * declared default, and a reader gets that same default back when the field is absent.
 */
using System;
using ProtoBuf;
namespace RALREREL
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Client_request_theatre")]
    public partial class Client_request_theatre : global::ProtoBuf.IExtensible
    {
      private THEATRE_REWARD_TYPE _type;
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public THEATRE_REWARD_TYPE type
      {
        get { return _type; }
        set { _type = value; }
      }
      /// <summary>
      /// Defaults to null, so a request with no product writes no field 2 and reads back with
      /// product still null.
      /// </summary>
      private Reward_random_product _product = null;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="product", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.ComponentModel.DefaultValue(null)]
      public Reward_random_product product
      {
        get { return _product; }
        set { _product = value; }
      }
      /// <summary>
      /// Defaults to 0, so a next_time of 0 is not written and cannot be told apart from an absent
      /// value.
      /// </summary>
      private ulong _next_time = default(ulong);
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="next_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(ulong))]
      public ulong next_time
      {
        get { return _next_time; }
        set { _next_time = value; }
      }
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
}
