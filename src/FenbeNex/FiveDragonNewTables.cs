/*
 * Declares two protobuf-net row types, a text row keyed by mID with three strings and a sound row
 * keyed by mSoundID with three strings. Each row type has a container that holds a repeated list
 * of its rows in field 1. Only field numbers and wire types reach the bytes, so these classes read
 * the same data as any class numbered alike. Every class keeps fields it does not declare through
 * IExtensible, so those fields survive a read and rewrite.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

// The text and sound tables of the new five-dragon slot (Game17NewManager loads them), with the
// layouts of Language_FIVEDRAGONItem and Sound_FiveDragonItem. Sound rows are read by position.
namespace FenbeNex
{
    /// <summary>
    /// The contract and member names matter only for schema generation; the wire carries field
    /// numbers 1 to 4. A renumbered member would therefore read back as its default, while the
    /// stray value went to extensionObject.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "Language_FIVEDRAGONNEWItem")]
    public class Language_FIVEDRAGONNEWItem : IExtensible
    {
        /// <summary>
        /// Written as a plain varint because of TwosComplement: an mID of 300 takes two bytes after
        /// the tag, and a negative one takes ten.
        /// </summary>
        private int _mID;
        /// <summary>
        /// Starts empty, so a row lacking field 2 gives "" rather than null. A null set through the
        /// property is not written, so it also comes back as "".
        /// </summary>
        private string _enValue = string.Empty;
        private string _thValue = string.Empty;
        private string _inValue = string.Empty;
        private IExtension extensionObject;

        /// <summary>
        /// With IsRequired false, the member is skipped on write while it equals the default, so
        /// mID 0 adds nothing to the output and still reads back as 0.
        /// </summary>
        [DefaultValue(0)]
        [ProtoMember(1, IsRequired = false, Name = "mID", DataFormat = DataFormat.TwosComplement)]
        public int mID
        {
            get { return this._mID; }
            set { this._mID = value; }
        }

        [DefaultValue("")]
        [ProtoMember(2, IsRequired = false, Name = "enValue", DataFormat = DataFormat.Default)]
        public string enValue
        {
            get { return this._enValue; }
            set { this._enValue = value; }
        }

        [DefaultValue("")]
        [ProtoMember(3, IsRequired = false, Name = "thValue", DataFormat = DataFormat.Default)]
        public string thValue
        {
            get { return this._thValue; }
            set { this._thValue = value; }
        }

        [DefaultValue("")]
        [ProtoMember(4, IsRequired = false, Name = "inValue", DataFormat = DataFormat.Default)]
        public string inValue
        {
            get { return this._inValue; }
            set { this._inValue = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    [Serializable]
    [ProtoContract(Name = "Language_FIVEDRAGONNEW")]
    public class Language_FIVEDRAGONNEW : IExtensible
    {
        /// <summary>
        /// Readonly and getter-only, so the reader appends decoded rows to this same list; merging
        /// 5 rows into an instance already holding 3 leaves 8.
        /// </summary>
        private readonly List<Language_FIVEDRAGONNEWItem> _mSzDataList = new List<Language_FIVEDRAGONNEWItem>();

        [ProtoMember(1, Name = "mSzDataList", DataFormat = DataFormat.Default)]
        public List<Language_FIVEDRAGONNEWItem> mSzDataList
        {
            get { return this._mSzDataList; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    [Serializable]
    [ProtoContract(Name = "Sound_FiveDragonNewItem")]
    public class Sound_FiveDragonNewItem : IExtensible
    {
        /// <summary>
        /// Not a list index: a table whose IDs start at 1 still has its first row at index 0.
        /// </summary>
        private int _mSoundID;
        private string _mSoundDescription = string.Empty;
        private string _mSoundName = string.Empty;
        private string _mRemarks = string.Empty;
        private IExtension extensionObject;

        [DefaultValue(0)]
        [ProtoMember(1, IsRequired = false, Name = "mSoundID", DataFormat = DataFormat.TwosComplement)]
        public int mSoundID
        {
            get { return this._mSoundID; }
            set { this._mSoundID = value; }
        }

        [DefaultValue("")]
        [ProtoMember(2, IsRequired = false, Name = "mSoundDescription", DataFormat = DataFormat.Default)]
        public string mSoundDescription
        {
            get { return this._mSoundDescription; }
            set { this._mSoundDescription = value; }
        }

        [DefaultValue("")]
        [ProtoMember(3, IsRequired = false, Name = "mSoundName", DataFormat = DataFormat.Default)]
        public string mSoundName
        {
            get { return this._mSoundName; }
            set { this._mSoundName = value; }
        }

        [DefaultValue("")]
        [ProtoMember(4, IsRequired = false, Name = "mRemarks", DataFormat = DataFormat.Default)]
        public string mRemarks
        {
            get { return this._mRemarks; }
            set { this._mRemarks = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    [Serializable]
    [ProtoContract(Name = "Sound_FiveDragonNew")]
    public class Sound_FiveDragonNew : IExtensible
    {
        /// <summary>
        /// Each row is written as its own length-prefixed message in list order and is read back in
        /// that order.
        /// </summary>
        private readonly List<Sound_FiveDragonNewItem> _mSzDataList = new List<Sound_FiveDragonNewItem>();

        [ProtoMember(1, Name = "mSzDataList", DataFormat = DataFormat.Default)]
        public List<Sound_FiveDragonNewItem> mSzDataList
        {
            get { return this._mSzDataList; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
