/*
 * Declares a protobuf-net message whose only content is a list of Cashcove_SymbolItem records
 * under tag 1. The mSzDataList property and GetDataList both return the same list. Tags this
 * contract does not know are kept in the extension object, so writing the message out again
 * carries them along.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace FenbeNex
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Cashcove_Symbol")]
    public class Cashcove_Symbol : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The list is readonly and built when the object is created, so it is never null. An empty
        /// list writes no bytes and reads back as an empty list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<FenbeNex.Cashcove_SymbolItem> _mSzDataList = new global::System.Collections.Generic.List<FenbeNex.Cashcove_SymbolItem>();

        [global::ProtoBuf.ProtoMember(1, Name = @"mSzDataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<FenbeNex.Cashcove_SymbolItem> mSzDataList
        {
            get {return _mSzDataList; }
        }

        public global::System.Collections.Generic.List<FenbeNex.Cashcove_SymbolItem> GetDataList() { return _mSzDataList; }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
#pragma warning restore CS1591, CS0612, CS3021, IDE1006
