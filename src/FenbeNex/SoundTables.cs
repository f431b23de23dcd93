/*
 * Declares protobuf-net sound rows, each an integer mSoundID in field 1 followed by three strings
 * in fields 2 to 4, and one container per row type holding a repeated list in field 1. The last
 * container wraps NostrumGems_ReelProbabilityItem rows the same way. Rows are appended in the
 * order they appear in the input, so a row's place in that order, not its mSoundID, decides which
 * index it lands at. Unrecognised fields are kept per object through IExtensible and written back
 * on serialisation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

// Sound tables that LocManager loads and that were missing, with the layout of Sound_BanderSKItem
// (mSoundID = 1, mSoundDescription = 2, mSoundName = 3, mRemarks = 4). Rows are read by position.
namespace FenbeNex
{
    /// <summary>
    /// The reader matches field numbers, not property names, so this class and the other sound rows
    /// decode each other's data; a row written as Sound_FivePokerItem loads here with the same four
    /// values.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "Sound_SevenPokerItem")]
    public class Sound_SevenPokerItem : IExtensible
    {
        /// <summary>
        /// Written as a plain varint via TwosComplement, so mSoundID 5 costs one byte after the
        /// tag. IDs need not match list positions: a table whose IDs start at 1 still has its first
        /// row at index 0.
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

        /// <summary>
        /// mSoundDescription and mSoundName are separate fields 2 and 3. Swapping their numbers
        /// would swap the two strings on every stored row without raising any error.
        /// </summary>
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

    /// <summary>
    /// Container for Sound_SevenPokerItem rows. Inserting or removing a row shifts every later
    /// index; removing row 0 moves the old row 3 to index 2.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "Sound_SevenPoker")]
    public class Sound_SevenPoker : IExtensible
    {
        private readonly List<Sound_SevenPokerItem> _mSzDataList = new List<Sound_SevenPokerItem>();

        [ProtoMember(1, Name = "mSzDataList", DataFormat = DataFormat.Default)]
        public List<Sound_SevenPokerItem> mSzDataList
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
    /// Same sound-row layout. A row carrying only field 3 reads back with mSoundID 0 and the other
    /// two strings empty, because absent members keep their initial values.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "Sound_BanderDaDuItem")]
    public class Sound_BanderDaDuItem : IExtensible
    {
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

    /// <summary>
    /// Holds Sound_BanderDaDuItem rows. The list is created with the object and never replaced, so
    /// deserialising into a populated instance appends after the rows already present.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "Sound_BanderDaDu")]
    public class Sound_BanderDaDu : IExtensible
    {
        private readonly List<Sound_BanderDaDuItem> _mSzDataList = new List<Sound_BanderDaDuItem>();

        [ProtoMember(1, Name = "mSzDataList", DataFormat = DataFormat.Default)]
        public List<Sound_BanderDaDuItem> mSzDataList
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
    /// Same layout. The setters store null as given, and since null strings are not written, such a
    /// value comes back as "" after a round trip.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "Sound_BanderQItem")]
    public class Sound_BanderQItem : IExtensible
    {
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

        /// <summary>
        /// Strings are length-prefixed UTF-8. An mRemarks of 200 ASCII characters needs a two-byte
        /// length, so the field costs 203 bytes including its tag.
        /// </summary>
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

    /// <summary>
    /// Container for Sound_BanderQItem rows. An input holding no rows yields an empty list with
    /// Count 0 rather than null.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "Sound_BanderQ")]
    public class Sound_BanderQ : IExtensible
    {
        private readonly List<Sound_BanderQItem> _mSzDataList = new List<Sound_BanderQItem>();

        [ProtoMember(1, Name = "mSzDataList", DataFormat = DataFormat.Default)]
        public List<Sound_BanderQItem> mSzDataList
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
    /// Same layout. Because GetExtensionObject below is implemented explicitly, extension data is
    /// reached only through an IExtensible cast, never through the public members.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "Sound_BanderADuQItem")]
    public class Sound_BanderADuQItem : IExtensible
    {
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

    /// <summary>
    /// Rows are written in list order as separate length-prefixed messages; a 20-byte row adds 22
    /// bytes here, one for tag 1 and one for the length.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "Sound_BanderADuQ")]
    public class Sound_BanderADuQ : IExtensible
    {
        private readonly List<Sound_BanderADuQItem> _mSzDataList = new List<Sound_BanderADuQItem>();

        [ProtoMember(1, Name = "mSzDataList", DataFormat = DataFormat.Default)]
        public List<Sound_BanderADuQItem> mSzDataList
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
    /// Layout matches Sound_FiveDragonNewItem member for member, so either table's data decodes
    /// into either class as long as the two stay numbered alike.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "Sound_FiveDragonItem")]
    public class Sound_FiveDragonItem : IExtensible
    {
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

    /// <summary>
    /// Container for Sound_FiveDragonItem rows. It keeps its own extensionObject, separate from
    /// those of its rows, for top-level fields it does not declare.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "Sound_FiveDragon")]
    public class Sound_FiveDragon : IExtensible
    {
        private readonly List<Sound_FiveDragonItem> _mSzDataList = new List<Sound_FiveDragonItem>();

        [ProtoMember(1, Name = "mSzDataList", DataFormat = DataFormat.Default)]
        public List<Sound_FiveDragonItem> mSzDataList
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
    /// Same four-member sound row. Duplicate mSoundID values are accepted, since nothing here
    /// compares rows.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "Sound_FivePokerItem")]
    public class Sound_FivePokerItem : IExtensible
    {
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

    /// <summary>
    /// Container for Sound_FivePokerItem rows. It exposes the live list, so rows added to it are
    /// the ones a later serialisation writes, in that order.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "Sound_FivePoker")]
    public class Sound_FivePoker : IExtensible
    {
        private readonly List<Sound_FivePokerItem> _mSzDataList = new List<Sound_FivePokerItem>();

        [ProtoMember(1, Name = "mSzDataList", DataFormat = DataFormat.Default)]
        public List<Sound_FivePokerItem> mSzDataList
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
    /// Same container shape over NostrumGems_ReelProbabilityItem rows: repeated field 1, a
    /// getter-only list that the reader fills by appending, and its own extension store.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "NostrumGems_ReelProbability")]
    public class NostrumGems_ReelProbability : IExtensible
    {
        private readonly List<NostrumGems_ReelProbabilityItem> _mSzDataList = new List<NostrumGems_ReelProbabilityItem>();

        [ProtoMember(1, Name = "mSzDataList", DataFormat = DataFormat.Default)]
        public List<NostrumGems_ReelProbabilityItem> mSzDataList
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
