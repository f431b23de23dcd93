/*
 * Declares protobuf-net text rows and their containers, all of one shape: an item with an integer
 * key in field 1 and three strings in fields 2 to 4, and a container holding a repeated list of
 * items in field 1. Only field numbers and wire types reach the serialized bytes, so any of these
 * item classes can decode data written for any other. The class chosen by the caller decides only
 * which container type comes back. Each class keeps unrecognised fields through IExtensible, so a
 * row carrying an extra field survives a read and rewrite unchanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

// Text tables that LocManager loads and that were missing: the four-language layout of
// Language_BanderQItem (mID = 1, enValue = 2, thValue = 3, inValue = 4), each with its container.
namespace FenbeNex
{
    /// <summary>
    /// The Name given to ProtoContract is used when a schema is generated from these types, not on
    /// the wire. Renaming the class or the contract name leaves stored data readable, while
    /// renumbering a member does not.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "LanguageItem")]
    public class LanguageItem : IExtensible
    {
        /// <summary>
        /// Encoded as a plain varint because of TwosComplement, so an ID of 300 takes two bytes
        /// after the tag, while a negative ID such as -1 is sign-extended and takes ten. Switching
        /// to ZigZag would misread data already written.
        /// </summary>
        private int _mID;
        /// <summary>
        /// Starts as an empty string, so a row whose data lacks field 2 yields "" rather than null.
        /// protobuf-net runs the constructor before filling fields unless a contract asks it to
        /// skip it, and this one does not.
        /// </summary>
        private string _enValue = string.Empty;
        private string _thValue = string.Empty;
        private string _inValue = string.Empty;
        /// <summary>
        /// Null until the reader meets a field number this class does not declare, or until an
        /// extension is requested with createIfMissing set. It then holds those raw fields so they
        /// are written back out.
        /// </summary>
        private IExtension extensionObject;

        /// <summary>
        /// With IsRequired false, the serializer omits this member whenever it equals the declared
        /// default, so a row with mID 0 adds nothing to the output and still reads back as 0.
        /// </summary>
        [DefaultValue(0)]
        [ProtoMember(1, IsRequired = false, Name = "mID", DataFormat = DataFormat.TwosComplement)]
        public int mID
        {
            get { return this._mID; }
            set { this._mID = value; }
        }

        /// <summary>
        /// Strings go out as length-prefixed UTF-8. An enValue of "Hello" costs one tag byte, one
        /// length byte and five bytes of text, seven in all; an empty value is skipped because it
        /// matches DefaultValue.
        /// </summary>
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

        /// <summary>
        /// Explicit implementation, reachable only through an IExtensible reference. It delegates
        /// to the library helper, which allocates into extensionObject only when createIfMissing is
        /// true and otherwise may return null.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// An empty container serialises to zero bytes. Reading zero bytes back gives an instance whose
    /// list is empty rather than null, because the list is created by the field initialiser.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "Language")]
    public class Language : IExtensible
    {
        /// <summary>
        /// Readonly and exposed without a setter, so the reader adds each decoded row to this same
        /// list instead of replacing it; merging five rows into an instance that already holds
        /// three leaves eight.
        /// </summary>
        private readonly List<LanguageItem> _mSzDataList = new List<LanguageItem>();

        /// <summary>
        /// DataFormat.Default here means each row is written as its own length-prefixed nested
        /// message in list order. Message rows cannot be packed, and the order read back matches
        /// the order written.
        /// </summary>
        [ProtoMember(1, Name = "mSzDataList", DataFormat = DataFormat.Default)]
        public List<LanguageItem> mSzDataList
        {
            get { return this._mSzDataList; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Same field numbers and wire types as LanguageItem, so bytes written for one decode into the
    /// other. That holds only while members 1 to 4 stay identical across these row types.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "Language_7PokerItem")]
    public class Language_7PokerItem : IExtensible
    {
        private int _mID;
        private string _enValue = string.Empty;
        private string _thValue = string.Empty;
        private string _inValue = string.Empty;
        private IExtension extensionObject;

        /// <summary>
        /// A row carrying field 1 more than once keeps the last value read, as protobuf does for
        /// any non-repeated field.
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

        /// <summary>
        /// Holds whatever field 3 carried. An absent field and an explicit empty string are
        /// indistinguishable after a round trip, since neither is written.
        /// </summary>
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

    /// <summary>
    /// Container for Language_7PokerItem rows. Nothing here checks that mID values are unique or
    /// sorted, so duplicate keys are kept in list order.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "Language_7Poker")]
    public class Language_7Poker : IExtensible
    {
        private readonly List<Language_7PokerItem> _mSzDataList = new List<Language_7PokerItem>();

        [ProtoMember(1, Name = "mSzDataList", DataFormat = DataFormat.Default)]
        public List<Language_7PokerItem> mSzDataList
        {
            get { return this._mSzDataList; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Same four-member layout. If the data also carries, say, a field 5, it is stored in
    /// extensionObject rather than dropped and reappears when this row is serialised again.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "Language_OGLOKItem")]
    public class Language_OGLOKItem : IExtensible
    {
        private int _mID;
        private string _enValue = string.Empty;
        private string _thValue = string.Empty;
        private string _inValue = string.Empty;
        private IExtension extensionObject;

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

    /// <summary>
    /// Wraps Language_OGLOKItem rows. Adding to mSzDataList is the only way to grow it, as there is
    /// no setter to swap in another list.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "Language_OGLOK")]
    public class Language_OGLOK : IExtensible
    {
        private readonly List<Language_OGLOKItem> _mSzDataList = new List<Language_OGLOKItem>();

        [ProtoMember(1, Name = "mSzDataList", DataFormat = DataFormat.Default)]
        public List<Language_OGLOKItem> mSzDataList
        {
            get { return this._mSzDataList; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Same text-row layout, keyed by mID, with fields 2 to 4 independent of one another, so a row
    /// may carry enValue while thValue and inValue stay "".
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "Language_SICBOItem")]
    public class Language_SICBOItem : IExtensible
    {
        private int _mID;
        private string _enValue = string.Empty;
        private string _thValue = string.Empty;
        private string _inValue = string.Empty;
        private IExtension extensionObject;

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
            // The setter accepts null. A null string is not written, so after a round trip it
            // comes back as the initial empty value: enValue = null reads back as "".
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

    /// <summary>
    /// Container for Language_SICBOItem rows under field 1, decoded in the order they appear in the
    /// input.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "Language_SICBO")]
    public class Language_SICBO : IExtensible
    {
        private readonly List<Language_SICBOItem> _mSzDataList = new List<Language_SICBOItem>();

        [ProtoMember(1, Name = "mSzDataList", DataFormat = DataFormat.Default)]
        public List<Language_SICBOItem> mSzDataList
        {
            get { return this._mSzDataList; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Same layout; rows with the same mID are not rejected here, and each keeps its own three
    /// strings.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "Language_BanderDaDuItem")]
    public class Language_BanderDaDuItem : IExtensible
    {
        private int _mID;
        private string _enValue = string.Empty;
        private string _thValue = string.Empty;
        private string _inValue = string.Empty;
        private IExtension extensionObject;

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

    /// <summary>
    /// Holds Language_BanderDaDuItem rows. The list reference never changes over the instance's
    /// life, so code holding mSzDataList sees rows added later.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "Language_BanderDaDu")]
    public class Language_BanderDaDu : IExtensible
    {
        private readonly List<Language_BanderDaDuItem> _mSzDataList = new List<Language_BanderDaDuItem>();

        [ProtoMember(1, Name = "mSzDataList", DataFormat = DataFormat.Default)]
        public List<Language_BanderDaDuItem> mSzDataList
        {
            get { return this._mSzDataList; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Same layout. A row with mID 7 and three one-character ASCII strings encodes to 2 + 3 × 3 =
    /// 11 bytes: tag and value for field 1, then tag, length and one character for each string.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "Language_BanderADuQItem")]
    public class Language_BanderADuQItem : IExtensible
    {
        private int _mID;
        private string _enValue = string.Empty;
        private string _thValue = string.Empty;
        private string _inValue = string.Empty;
        private IExtension extensionObject;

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

    /// <summary>
    /// Container for Language_BanderADuQItem rows. In the example above, each such row adds 13
    /// bytes here: one tag byte, one length byte and the 11-byte row.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "Language_BanderADuQ")]
    public class Language_BanderADuQ : IExtensible
    {
        private readonly List<Language_BanderADuQItem> _mSzDataList = new List<Language_BanderADuQItem>();

        [ProtoMember(1, Name = "mSzDataList", DataFormat = DataFormat.Default)]
        public List<Language_BanderADuQItem> mSzDataList
        {
            get { return this._mSzDataList; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Its field layout matches Language_FIVEDRAGONNEWItem member for member, so data for either
    /// table decodes into either class. A change to one layout has to be mirrored in the other to
    /// keep that true.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "Language_FIVEDRAGONItem")]
    public class Language_FIVEDRAGONItem : IExtensible
    {
        private int _mID;
        private string _enValue = string.Empty;
        private string _thValue = string.Empty;
        private string _inValue = string.Empty;
        private IExtension extensionObject;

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

    /// <summary>
    /// Container for Language_FIVEDRAGONItem rows. Reading into an existing instance merges, so
    /// mSzDataList has to be cleared first to reload rather than append.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "Language_FIVEDRAGON")]
    public class Language_FIVEDRAGON : IExtensible
    {
        private readonly List<Language_FIVEDRAGONItem> _mSzDataList = new List<Language_FIVEDRAGONItem>();

        [ProtoMember(1, Name = "mSzDataList", DataFormat = DataFormat.Default)]
        public List<Language_FIVEDRAGONItem> mSzDataList
        {
            get { return this._mSzDataList; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Same text-row layout. mID is an int, so keys run from int.MinValue to int.MaxValue.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "Language_SDDELUXEItem")]
    public class Language_SDDELUXEItem : IExtensible
    {
        private int _mID;
        private string _enValue = string.Empty;
        private string _thValue = string.Empty;
        private string _inValue = string.Empty;
        private IExtension extensionObject;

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

    /// <summary>
    /// Holds Language_SDDELUXEItem rows under repeated field 1; a stream with no field 1 at all
    /// gives an empty list.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "Language_SDDELUXE")]
    public class Language_SDDELUXE : IExtensible
    {
        private readonly List<Language_SDDELUXEItem> _mSzDataList = new List<Language_SDDELUXEItem>();

        [ProtoMember(1, Name = "mSzDataList", DataFormat = DataFormat.Default)]
        public List<Language_SDDELUXEItem> mSzDataList
        {
            get { return this._mSzDataList; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Same layout. The setters write the backing field with no check, so any string, including one
    /// of length zero, is accepted.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "Language_5PokerItem")]
    public class Language_5PokerItem : IExtensible
    {
        private int _mID;
        private string _enValue = string.Empty;
        private string _thValue = string.Empty;
        private string _inValue = string.Empty;
        private IExtension extensionObject;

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

    /// <summary>
    /// Container for Language_5PokerItem rows. Unknown top-level fields next to the row list are
    /// kept in this container's own extensionObject, separate from those kept inside each row.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "Language_5Poker")]
    public class Language_5Poker : IExtensible
    {
        private readonly List<Language_5PokerItem> _mSzDataList = new List<Language_5PokerItem>();

        [ProtoMember(1, Name = "mSzDataList", DataFormat = DataFormat.Default)]
        public List<Language_5PokerItem> mSzDataList
        {
            get { return this._mSzDataList; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Same four-member text row, with the three strings stored side by side under one key: mID 12
    /// carries its enValue, thValue and inValue together.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "Language_LotteryItem")]
    public class Language_LotteryItem : IExtensible
    {
        private int _mID;
        private string _enValue = string.Empty;
        private string _thValue = string.Empty;
        private string _inValue = string.Empty;
        private IExtension extensionObject;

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

    /// <summary>
    /// Container for Language_LotteryItem rows. The list it exposes is the one the reader filled,
    /// so edits to it change what a later serialisation writes.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "Language_Lottery")]
    public class Language_Lottery : IExtensible
    {
        private readonly List<Language_LotteryItem> _mSzDataList = new List<Language_LotteryItem>();

        [ProtoMember(1, Name = "mSzDataList", DataFormat = DataFormat.Default)]
        public List<Language_LotteryItem> mSzDataList
        {
            get { return this._mSzDataList; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Same container shape over Language_DominoItem rows: repeated field 1, a getter-only list
    /// that the reader appends to, and its own extension store.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "Language_Domino")]
    public class Language_Domino : IExtensible
    {
        private readonly List<Language_DominoItem> _mSzDataList = new List<Language_DominoItem>();

        [ProtoMember(1, Name = "mSzDataList", DataFormat = DataFormat.Default)]
        public List<Language_DominoItem> mSzDataList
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
