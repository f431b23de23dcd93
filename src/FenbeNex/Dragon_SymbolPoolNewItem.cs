/*
 * Defines one protobuf-net record that pairs a reel id and a symbol string with ten integers. Five
 * are named MainReel1 to 5 under tags 3 to 7, and five are named FreeReel1 to 5 under tags 8 to
 * 12. Every member is optional with a zero or empty default, so defaults are left out on write and
 * absent tags read back as defaults. Each value has an attributed property and a matching Get/Set
 * pair over one shared field. Unrecognized tags are retained in the extension object.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace FenbeNex
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Dragon_SymbolPoolNewItem")]
    public class Dragon_SymbolPoolNewItem : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The initializers match each member's DefaultValue. A new object and one decoded from an
        /// empty message therefore hold the same values: zeros and an empty symbol.
        /// </summary>
        private int _mReelID = default(int);
        private string _mSymbol = string.Empty;
        private int _mMainReel1 = default(int);
        private int _mMainReel2 = default(int);
        private int _mMainReel3 = default(int);
        private int _mMainReel4 = default(int);
        private int _mMainReel5 = default(int);
        private int _mFreeReel1 = default(int);
        private int _mFreeReel2 = default(int);
        private int _mFreeReel3 = default(int);
        private int _mFreeReel4 = default(int);
        private int _mFreeReel5 = default(int);

        /// <summary>
        /// Example: a reel id of 2 and a mMainReel3 of 5, with all else default, encode as 0x08
        /// 0x02 0x28 0x05. Tag 5 varint gives the key 0x28.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"mReelID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int mReelID
        {
            get { return _mReelID; }
            set { _mReelID = value; }
        }

        /// <summary>
        /// The symbol is written length-delimited under key 0x12. An empty symbol is skipped.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"mSymbol", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string mSymbol
        {
            get { return _mSymbol; }
            set { _mSymbol = value; }
        }

        /// <summary>
        /// The MainReel values take tags 3 to 7 in order, and the FreeReel values take tags 8 to
        /// 12. Swapping any two numbers would silently swap those values when reading existing
        /// data.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"mMainReel1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int mMainReel1
        {
            get { return _mMainReel1; }
            set { _mMainReel1 = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"mMainReel2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int mMainReel2
        {
            get { return _mMainReel2; }
            set { _mMainReel2 = value; }
        }

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"mMainReel3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int mMainReel3
        {
            get { return _mMainReel3; }
            set { _mMainReel3 = value; }
        }

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"mMainReel4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int mMainReel4
        {
            get { return _mMainReel4; }
            set { _mMainReel4 = value; }
        }

        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"mMainReel5", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int mMainReel5
        {
            get { return _mMainReel5; }
            set { _mMainReel5 = value; }
        }

        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"mFreeReel1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int mFreeReel1
        {
            get { return _mFreeReel1; }
            set { _mFreeReel1 = value; }
        }

        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"mFreeReel2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int mFreeReel2
        {
            get { return _mFreeReel2; }
            set { _mFreeReel2 = value; }
        }

        /// <summary>
        /// Like every int here, this uses a plain varint. Negative values cost ten bytes, and 0 is
        /// not written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"mFreeReel3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int mFreeReel3
        {
            get { return _mFreeReel3; }
            set { _mFreeReel3 = value; }
        }

        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"mFreeReel4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int mFreeReel4
        {
            get { return _mFreeReel4; }
            set { _mFreeReel4 = value; }
        }

        /// <summary>
        /// Tag 12 with the varint wire type gives the key 0x60. It is the highest tag here, and the
        /// key is still one byte.
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"mFreeReel5", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int mFreeReel5
        {
            get { return _mFreeReel5; }
            set { _mFreeReel5 = value; }
        }

        /// <summary>
        /// These accessors and the properties share the same fields. Setting through either one
        /// changes what is serialized, and neither checks ranges.
        /// </summary>
        public int GetReelID() { return _mReelID; }
        public void SetReelID(int value) { _mReelID = value; }
        public string GetSymbol() { return _mSymbol; }
        public void SetSymbol(string value) { _mSymbol = value; }
        /// <summary>
        /// Get/SetMainReel1 to 5 map one-to-one onto tags 3 to 7, and Get/SetFreeReel1 to 5 map
        /// onto tags 8 to 12.
        /// </summary>
        public int GetMainReel1() { return _mMainReel1; }
        public void SetMainReel1(int value) { _mMainReel1 = value; }
        public int GetMainReel2() { return _mMainReel2; }
        public void SetMainReel2(int value) { _mMainReel2 = value; }
        public int GetMainReel3() { return _mMainReel3; }
        public void SetMainReel3(int value) { _mMainReel3 = value; }
        public int GetMainReel4() { return _mMainReel4; }
        public void SetMainReel4(int value) { _mMainReel4 = value; }
        public int GetMainReel5() { return _mMainReel5; }
        public void SetMainReel5(int value) { _mMainReel5 = value; }
        public int GetFreeReel1() { return _mFreeReel1; }
        public void SetFreeReel1(int value) { _mFreeReel1 = value; }
        public int GetFreeReel2() { return _mFreeReel2; }
        public void SetFreeReel2(int value) { _mFreeReel2 = value; }
        public int GetFreeReel3() { return _mFreeReel3; }
        public void SetFreeReel3(int value) { _mFreeReel3 = value; }
        public int GetFreeReel4() { return _mFreeReel4; }
        public void SetFreeReel4(int value) { _mFreeReel4 = value; }
        public int GetFreeReel5() { return _mFreeReel5; }
        public void SetFreeReel5(int value) { _mFreeReel5 = value; }

        /// <summary>
        /// This stays null until the library requests it with createIfMissing set. After that it
        /// carries undeclared fields from input so they are written back out.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
#pragma warning restore CS1591, CS0612, CS3021, IDE1006
