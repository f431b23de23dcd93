/*
 * Defines one protobuf-net record: an integer symbol id under tag 1, followed by ten optional
 * strings under tags 2 to 11. Every string starts as string.Empty and is marked with an empty
 * default, so empty values are not written and absent tags read back empty. A zero id is likewise
 * omitted. Each value is reachable through its attributed property or a Get/Set pair that shares
 * the same backing field. Unrecognized tags are held in the extension object.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace FenbeNex
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Dragon_SymbolNewItem")]
    public class Dragon_SymbolNewItem : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Starting each string at string.Empty matches its DefaultValue(""). An object built in
        /// code therefore looks the same as one read from a message that left those tags out.
        /// </summary>
        private string _mShorthand = string.Empty;
        private string _mSymbols = string.Empty;
        private string _micon = string.Empty;
        private string _mIconSprite = string.Empty;
        private string _mIconJackpot = string.Empty;
        private string _mDragonWhite = string.Empty;
        private string _mDragonRed = string.Empty;
        private string _mDragonBlack = string.Empty;
        private string _mDragonBlue = string.Empty;
        private string _mDragonYellow = string.Empty;
        /// <summary>
        /// The symbol id is declared last but is tag 1 on the wire. The tag numbers, not the field
        /// order, fix the encoding.
        /// </summary>
        private int _mSymbolID = default(int);

        /// <summary>
        /// Example: an id of 7 with every string empty serializes to 0x08 0x07. An id of 0 writes
        /// no bytes at all.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"mSymbolID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int mSymbolID
        {
            get { return _mSymbolID; }
            set { _mSymbolID = value; }
        }

        /// <summary>
        /// Strings are written length-delimited as UTF-8. For example, "AB" under tag 2 becomes the
        /// key 0x12, a length of 2, and then the two bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"mShorthand", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string mShorthand
        {
            get { return _mShorthand; }
            set { _mShorthand = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"mSymbols", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string mSymbols
        {
            get { return _mSymbols; }
            set { _mSymbols = value; }
        }

        /// <summary>
        /// The wire name is micon as written here, so any schema or tooling that matches by name
        /// must use that exact spelling. GetIcon and SetIcon below access this same field.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"micon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string micon
        {
            get { return _micon; }
            set { _micon = value; }
        }

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"mIconSprite", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string mIconSprite
        {
            get { return _mIconSprite; }
            set { _mIconSprite = value; }
        }

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"mIconJackpot", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string mIconJackpot
        {
            get { return _mIconJackpot; }
            set { _mIconJackpot = value; }
        }

        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"mDragonWhite", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string mDragonWhite
        {
            get { return _mDragonWhite; }
            set { _mDragonWhite = value; }
        }

        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"mDragonRed", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string mDragonRed
        {
            get { return _mDragonRed; }
            set { _mDragonRed = value; }
        }

        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"mDragonBlack", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string mDragonBlack
        {
            get { return _mDragonBlack; }
            set { _mDragonBlack = value; }
        }

        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"mDragonBlue", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string mDragonBlue
        {
            get { return _mDragonBlue; }
            set { _mDragonBlue = value; }
        }

        /// <summary>
        /// Tag 11 with the length-delimited wire type gives the key 0x5A, which still fits in one
        /// byte.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"mDragonYellow", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string mDragonYellow
        {
            get { return _mDragonYellow; }
            set { _mDragonYellow = value; }
        }

        /// <summary>
        /// These pairs read and write the backing fields directly with no checks. They are
        /// interchangeable with the properties and behave the same for serialization.
        /// </summary>
        public int GetSymbolID() { return _mSymbolID; }
        public void SetSymbolID(int value) { _mSymbolID = value; }
        public string GetShorthand() { return _mShorthand; }
        public void SetShorthand(string value) { _mShorthand = value; }
        public string GetSymbols() { return _mSymbols; }
        public void SetSymbols(string value) { _mSymbols = value; }
        public string GetIcon() { return _micon; }
        public void SetIcon(string value) { _micon = value; }
        public string GetIconSprite() { return _mIconSprite; }
        public void SetIconSprite(string value) { _mIconSprite = value; }
        public string GetIconJackpot() { return _mIconJackpot; }
        public void SetIconJackpot(string value) { _mIconJackpot = value; }
        public string GetDragonWhite() { return _mDragonWhite; }
        public void SetDragonWhite(string value) { _mDragonWhite = value; }
        public string GetDragonRed() { return _mDragonRed; }
        public void SetDragonRed(string value) { _mDragonRed = value; }
        public string GetDragonBlack() { return _mDragonBlack; }
        public void SetDragonBlack(string value) { _mDragonBlack = value; }
        public string GetDragonBlue() { return _mDragonBlue; }
        public void SetDragonBlue(string value) { _mDragonBlue = value; }
        public string GetDragonYellow() { return _mDragonYellow; }
        public void SetDragonYellow(string value) { _mDragonYellow = value; }

        /// <summary>
        /// Created lazily through Extensible.GetExtensionObject when createIfMissing is true. It
        /// keeps fields this type does not declare, so a read-then-write cycle does not drop them.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
#pragma warning restore CS1591, CS0612, CS3021, IDE1006
