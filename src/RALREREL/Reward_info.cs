/*
 * Reward entry with a required IMPORTANT_DATA_TYPE type and a uint value, plus an optional
 * person_id. No check here ties the value to the type.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace RALREREL
{
    [Serializable, ProtoContract(Name="Reward_info")]
    public class Reward_info : IExtensible
    {
        private IMPORTANT_DATA_TYPE _type;
        private uint _value;
        private uint _person_id;
        private IExtension extensionObject;

        public Reward_info()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=true, Name="type", DataFormat=DataFormat.TwosComplement)]
        public IMPORTANT_DATA_TYPE type
        {
            get
            {
                return this._type;
            }
            set
            {
                this._type = value;
            }
        }

        /// <summary>
        /// The property is named value, so inside its setter the bare name value refers to the
        /// implicit setter parameter, not to this property.
        /// </summary>
        [ProtoMember(2, IsRequired=true, Name="value", DataFormat=DataFormat.TwosComplement)]
        public uint value
        {
            get
            {
                return this._value;
            }
            set
            {
                this._value = value;
            }
        }

        /// <summary>
        /// Optional: 0 is not written, and an entry without person_id reads back as 0.
        /// </summary>
        [DefaultValue(0L), ProtoMember(3, IsRequired=false, Name="person_id", DataFormat=DataFormat.TwosComplement)]
        public uint person_id
        {
            get
            {
                return this._person_id;
            }
            set
            {
                this._person_id = value;
            }
        }
    }
}
