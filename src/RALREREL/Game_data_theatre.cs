/*
 * Holds the theatre state in Game_data: a required theatre_time plus an optional buff_time and
 * buff_type. Each optional field is skipped on write when it equals its declared default, and a
 * reader gets that default back when it is missing.
 */
using System;
using ProtoBuf;
namespace RALREREL
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Game_data_theatre")]
    public partial class Game_data_theatre : global::ProtoBuf.IExtensible
    {
      private ulong _theatre_time;
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="theatre_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public ulong theatre_time
      {
        get { return _theatre_time; }
        set { _theatre_time = value; }
      }
      /// <summary>
      /// Defaults to 0, so a buff_time of 0 is not sent.
      /// </summary>
      private uint _buff_time = default(uint);
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="buff_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(uint))]
      
      public uint buff_time
      {
        get { return _buff_time; }
        set { _buff_time = value; }
      }
      /// <summary>
      /// Starts as THEATRE_TYPE_RANDOM_REWARD instead of the enum's zero value. A buff_type equal
      /// to that member is omitted on write, and an absent field reads back as that member, not as
      /// zero.
      /// </summary>
      private THEATRE_REWARD_TYPE _buff_type = THEATRE_REWARD_TYPE.THEATRE_TYPE_RANDOM_REWARD;
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="buff_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(THEATRE_REWARD_TYPE.THEATRE_TYPE_RANDOM_REWARD)
      ]
      public THEATRE_REWARD_TYPE buff_type
      {
        get { return _buff_type; }
        set { _buff_type = value; }
      }
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
