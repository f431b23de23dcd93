/*
 * Defines one protobuf-net record with a reel id, a text field, three integer fields and five
 * floats, each under a fixed tag from 1 to 10. Every member is optional and marked with its type's
 * default, so a zero or empty value is not written and an absent tag reads back as that default.
 * Each value can be reached in two ways: the attributed property or a Get/Set method pair. Both
 * read and write the same backing field. Unknown tags are kept in the extension object when the
 * record is read.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace FenbeNex
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Dragon_ReelProbabilityNewItem")]
    public class Dragon_ReelProbabilityNewItem : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Declaration order has no effect on the wire; only the ProtoMember numbers do. _mDES is
        /// declared first but is tag 2, while _mReelID is tag 1. Changing a number breaks reading
        /// of data already written.
        /// </summary>
        private string _mDES = string.Empty;
        private int _mReelID = default(int);
        private int _mFakeSymbol0 = default(int);
        private int _mFakeSymbol1 = default(int);
        private int _mFakeSymbol2 = default(int);
        private float _mProbability0 = default(float);
        private float _mProbability1 = default(float);
        private float _mProbability2 = default(float);
        private float _mTwoSameSymbol = default(float);
        private float _mThreeSameSymbol = default(float);

        /// <summary>
        /// A default of 0 means a reel id of 0 is skipped on write, so an explicit 0 cannot be told
        /// apart from an absent field. Example: an id of 3 with every other field at default
        /// encodes as the two bytes 0x08 0x03.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"mReelID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int mReelID
        {
            get { return _mReelID; }
            set { _mReelID = value; }
        }

        /// <summary>
        /// The initial value string.Empty matches DefaultValue(""), so an empty description is not
        /// written and a missing one reads back as empty.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"mDES", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string mDES
        {
            get { return _mDES; }
            set { _mDES = value; }
        }

        /// <summary>
        /// TwosComplement stores the value as a plain varint. Small positive values take one byte,
        /// but any negative value takes ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"mFakeSymbol0", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int mFakeSymbol0
        {
            get { return _mFakeSymbol0; }
            set { _mFakeSymbol0 = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"mFakeSymbol1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int mFakeSymbol1
        {
            get { return _mFakeSymbol1; }
            set { _mFakeSymbol1 = value; }
        }

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"mFakeSymbol2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int mFakeSymbol2
        {
            get { return _mFakeSymbol2; }
            set { _mFakeSymbol2 = value; }
        }

        /// <summary>
        /// FixedSize stores each float as four bytes. For example, a probability of 0.5 under tag 6
        /// writes the key 0x35 followed by those four bytes. Only 0 is skipped as the default.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"mProbability0", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float mProbability0
        {
            get { return _mProbability0; }
            set { _mProbability0 = value; }
        }

        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"mProbability1", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float mProbability1
        {
            get { return _mProbability1; }
            set { _mProbability1 = value; }
        }

        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"mProbability2", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float mProbability2
        {
            get { return _mProbability2; }
            set { _mProbability2 = value; }
        }

        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"mTwoSameSymbol", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float mTwoSameSymbol
        {
            get { return _mTwoSameSymbol; }
            set { _mTwoSameSymbol = value; }
        }

        /// <summary>
        /// Tag 10 with the fixed 32-bit wire type gives the key 0x55. All tags here stay below 16,
        /// so every key fits in one byte.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"mThreeSameSymbol", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float mThreeSameSymbol
        {
            get { return _mThreeSameSymbol; }
            set { _mThreeSameSymbol = value; }
        }

        /// <summary>
        /// These methods touch the same fields as the properties and do no checks. A value set
        /// through one route is seen by the other, and both are serialized.
        /// </summary>
        public int GetReelID() { return _mReelID; }
        public void SetReelID(int value) { _mReelID = value; }
        public string GetDES() { return _mDES; }
        public void SetDES(string value) { _mDES = value; }
        public int GetFakeSymbol0() { return _mFakeSymbol0; }
        public void SetFakeSymbol0(int value) { _mFakeSymbol0 = value; }
        public int GetFakeSymbol1() { return _mFakeSymbol1; }
        public void SetFakeSymbol1(int value) { _mFakeSymbol1 = value; }
        public int GetFakeSymbol2() { return _mFakeSymbol2; }
        public void SetFakeSymbol2(int value) { _mFakeSymbol2 = value; }
        public float GetProbability0() { return _mProbability0; }
        public void SetProbability0(float value) { _mProbability0 = value; }
        public float GetProbability1() { return _mProbability1; }
        public void SetProbability1(float value) { _mProbability1 = value; }
        public float GetProbability2() { return _mProbability2; }
        public void SetProbability2(float value) { _mProbability2 = value; }
        public float GetTwoSameSymbol() { return _mTwoSameSymbol; }
        public void SetTwoSameSymbol(float value) { _mTwoSameSymbol = value; }
        public float GetThreeSameSymbol() { return _mThreeSameSymbol; }
        public void SetThreeSameSymbol(float value) { _mThreeSameSymbol = value; }

        /// <summary>
        /// The extension object stays null until protobuf-net requests it with createIfMissing set.
        /// It then holds fields read from input that this contract does not declare.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
#pragma warning restore CS1591, CS0612, CS3021, IDE1006
