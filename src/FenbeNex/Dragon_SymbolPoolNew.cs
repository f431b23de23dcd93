/*
 * Declares a protobuf-net message with one list of Dragon_SymbolPoolNewItem records under tag 1.
 * The list is exposed through the property and GetDataList. Unknown tags are kept in the extension
 * object across a read and a write.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace FenbeNex
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Dragon_SymbolPoolNew")]
    public class Dragon_SymbolPoolNew : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<FenbeNex.Dragon_SymbolPoolNewItem> _mSzDataList = new global::System.Collections.Generic.List<FenbeNex.Dragon_SymbolPoolNewItem>();

        [global::ProtoBuf.ProtoMember(1, Name = @"mSzDataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<FenbeNex.Dragon_SymbolPoolNewItem> mSzDataList
        {
            get {return _mSzDataList; }
        }

        /// <summary>
        /// This returns the same list the serializer writes from and appends into. Reading a second
        /// message into the same object would add its items after the existing ones.
        /// </summary>
        public global::System.Collections.Generic.List<FenbeNex.Dragon_SymbolPoolNewItem> GetDataList() { return _mSzDataList; }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
#pragma warning restore CS1591, CS0612, CS3021, IDE1006
