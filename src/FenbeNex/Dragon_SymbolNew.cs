/*
 * Declares a protobuf-net message that holds Dragon_SymbolNewItem records as a list under tag 1.
 * The list is created with the object and exposed through both the property and GetDataList.
 * Unknown tags are preserved in the extension object.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace FenbeNex
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Dragon_SymbolNew")]
    public class Dragon_SymbolNew : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<FenbeNex.Dragon_SymbolNewItem> _mSzDataList = new global::System.Collections.Generic.List<FenbeNex.Dragon_SymbolNewItem>();

        [global::ProtoBuf.ProtoMember(1, Name = @"mSzDataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<FenbeNex.Dragon_SymbolNewItem> mSzDataList
        {
            get {return _mSzDataList; }
        }

        /// <summary>
        /// This returns the live list, not a copy, so adding or removing entries through it changes
        /// what the message serializes.
        /// </summary>
        public global::System.Collections.Generic.List<FenbeNex.Dragon_SymbolNewItem> GetDataList() { return _mSzDataList; }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
#pragma warning restore CS1591, CS0612, CS3021, IDE1006
