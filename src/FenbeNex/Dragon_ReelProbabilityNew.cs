/*
 * Declares a protobuf-net message that carries Dragon_ReelProbabilityNewItem records as a list
 * under tag 1. The property and GetDataList expose that one list. Unknown tags read from input are
 * kept in the extension object and written out again.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace FenbeNex
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Dragon_ReelProbabilityNew")]
    public class Dragon_ReelProbabilityNew : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<FenbeNex.Dragon_ReelProbabilityNewItem> _mSzDataList = new global::System.Collections.Generic.List<FenbeNex.Dragon_ReelProbabilityNewItem>();

        /// <summary>
        /// The property has no setter, so protobuf-net fills the existing list by adding each
        /// decoded item to it. Each item travels as a length-delimited submessage keyed 0x0A, which
        /// is tag 1 with wire type 2.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"mSzDataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<FenbeNex.Dragon_ReelProbabilityNewItem> mSzDataList
        {
            get {return _mSzDataList; }
        }

        public global::System.Collections.Generic.List<FenbeNex.Dragon_ReelProbabilityNewItem> GetDataList() { return _mSzDataList; }

        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// The extension object stays null until the library asks for it with createIfMissing set.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
#pragma warning restore CS1591, CS0612, CS3021, IDE1006
