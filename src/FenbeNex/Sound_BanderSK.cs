/*
 * Declares protobuf-net message contracts for sound tables. There are seven item and container
 * pairs, and every item type has the same four fields. Each container wraps a repeated field with
 * tag 1 that holds its item type. Every type also implements IExtensible, so fields it does not
 * know are kept when read and written back on save. The ProtoMember tag numbers form the wire
 * format, and so do the item layouts, so changing them breaks data that was already written.
 * Renaming the C# properties or the Name values does not change the wire bytes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace FenbeNex
{
    /// <summary>
    /// One sound row. Its four members are written only when they differ from their DefaultValue,
    /// so an item left at its defaults is written as an empty message.
    /// </summary>
    [Serializable]
    [ProtoContract(Name="Sound_BanderSKItem")]
    public class Sound_BanderSKItem : IExtensible
    {
        /// <summary>
        /// This starts at 0, which matches DefaultValue(0). An ID of 0 is therefore never written
        /// and reads back as 0 because the field is never set.
        /// </summary>
        private int _mSoundID;
        /// <summary>
        /// Each string starts as string.Empty to match DefaultValue(""). If an initializer and its
        /// DefaultValue differed, a value equal to the default would be skipped on write and come
        /// back as the initializer's value.
        /// </summary>
        private string _mSoundDescription = string.Empty;
        private string _mSoundName = string.Empty;
        private string _mRemarks = string.Empty;
        /// <summary>
        /// This stays null until GetExtensionObject is called with createIfMissing true.
        /// protobuf-net does that when it meets a field number not declared here.
        /// </summary>
        private IExtension extensionObject;

        /// <summary>
        /// TwosComplement writes a plain varint after the key byte 0x08 (tag 1, wire type 0). For
        /// example, 300 becomes 0x08 0xAC 0x02, and any negative ID takes ten varint bytes.
        /// </summary>
        [DefaultValue(0)]
        [ProtoMember(1, IsRequired=false, Name="mSoundID", DataFormat=DataFormat.TwosComplement)]
        public int mSoundID
        {
            get { return this._mSoundID; }
            set { this._mSoundID = value; }
        }

        /// <summary>
        /// A string member has key 0x12 (tag 2, wire type 2) followed by a length and UTF-8 bytes.
        /// A null value is not written, so it reads back as the empty initializer.
        /// </summary>
        [DefaultValue("")]
        [ProtoMember(2, IsRequired=false, Name="mSoundDescription", DataFormat=DataFormat.Default)]
        public string mSoundDescription
        {
            get { return this._mSoundDescription; }
            set { this._mSoundDescription = value; }
        }

        [DefaultValue("")]
        [ProtoMember(3, IsRequired=false, Name="mSoundName", DataFormat=DataFormat.Default)]
        public string mSoundName
        {
            get { return this._mSoundName; }
            set { this._mSoundName = value; }
        }

        [DefaultValue("")]
        [ProtoMember(4, IsRequired=false, Name="mRemarks", DataFormat=DataFormat.Default)]
        public string mRemarks
        {
            get { return this._mRemarks; }
            set { this._mRemarks = value; }
        }

        /// <summary>
        /// This is an explicit implementation, so callers reach it only through IExtensible.
        /// Extensible.GetExtensionObject creates the store lazily through the ref field, so items
        /// without unknown fields never allocate one.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    /// <summary>
    /// This is the top-level table. Its single repeated field holds Sound_BanderSKItem rows in the
    /// order they were written.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "Sound_BanderSK")]
    public class Sound_BanderSK : IExtensible
    {
        /// <summary>
        /// The list is readonly and has no setter. protobuf-net fills it by calling Add on the
        /// instance the getter returns, so deserializing into an existing object appends to rows
        /// already present.
        /// </summary>
        private readonly List<Sound_BanderSKItem> _mSzDataList = new List<Sound_BanderSKItem>();

        /// <summary>
        /// Each row is written as its own length-prefixed sub-message under key 0x0A (tag 1, wire
        /// type 2). An empty list writes nothing.
        /// </summary>
        [ProtoMember(1, Name = "mSzDataList", DataFormat = DataFormat.Default)]
        public List<Sound_BanderSKItem> mSzDataList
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
    /// This has the same four-member layout as Sound_BanderSKItem, so the bytes of one decode as
    /// the other. Only the contract name differs, and that name affects schema output, not the
    /// wire.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "Sound_BigTwoItem")]
    public class Sound_BigTwoItem : IExtensible
    {
        private int _mSoundID;
        private string _mSoundDescription = string.Empty;
        private string _mSoundName = string.Empty;
        private string _mRemarks = string.Empty;
        private IExtension extensionObject;

        /// <summary>
        /// Tags 1 to 4 are fixed for stored data. A new member needs an unused tag such as 5, and
        /// older readers will keep it in the extension object.
        /// </summary>
        [DefaultValue(0)]
        [ProtoMember(1, IsRequired=false, Name="mSoundID", DataFormat=DataFormat.TwosComplement)]
        public int mSoundID
        {
            get { return this._mSoundID; }
            set { this._mSoundID = value; }
        }

        [DefaultValue("")]
        [ProtoMember(2, IsRequired=false, Name="mSoundDescription", DataFormat=DataFormat.Default)]
        public string mSoundDescription
        {
            get { return this._mSoundDescription; }
            set { this._mSoundDescription = value; }
        }

        [DefaultValue("")]
        [ProtoMember(3, IsRequired=false, Name="mSoundName", DataFormat=DataFormat.Default)]
        public string mSoundName
        {
            get { return this._mSoundName; }
            set { this._mSoundName = value; }
        }

        [DefaultValue("")]
        [ProtoMember(4, IsRequired=false, Name="mRemarks", DataFormat=DataFormat.Default)]
        public string mRemarks
        {
            get { return this._mRemarks; }
            set { this._mRemarks = value; }
        }

        /// <summary>
        /// Unknown tags read from a Sound_BigTwoItem are held here and written back. Round-tripping
        /// through this type therefore keeps data from newer layouts.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    /// <summary>
    /// This is the container for Sound_BigTwoItem rows and has the same single-list shape as every
    /// other table here.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "Sound_BigTwo")]
    public class Sound_BigTwo : IExtensible
    {
        /// <summary>
        /// Rows are appended during deserialization. To reload a table in place, clear the list
        /// first or the old and new rows will mix.
        /// </summary>
        private readonly List<Sound_BigTwoItem> _mSzDataList = new List<Sound_BigTwoItem>();

        [ProtoMember(1, Name = "mSzDataList", DataFormat = DataFormat.Default)]
        public List<Sound_BigTwoItem> mSzDataList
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
    /// This is the BirdsParty sound row, with the same four optional members and defaults as the
    /// other item types.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "Sound_BirdsPartyItem")]
    public class Sound_BirdsPartyItem : IExtensible
    {
        /// <summary>
        /// A value of 0 here cannot be told apart from a missing ID after a round trip.
        /// </summary>
        private int _mSoundID;
        private string _mSoundDescription = string.Empty;
        private string _mSoundName = string.Empty;
        private string _mRemarks = string.Empty;
        private IExtension extensionObject;

        [DefaultValue(0)]
        [ProtoMember(1, IsRequired=false, Name="mSoundID", DataFormat=DataFormat.TwosComplement)]
        public int mSoundID
        {
            get { return this._mSoundID; }
            set { this._mSoundID = value; }
        }

        [DefaultValue("")]
        [ProtoMember(2, IsRequired=false, Name="mSoundDescription", DataFormat=DataFormat.Default)]
        public string mSoundDescription
        {
            get { return this._mSoundDescription; }
            set { this._mSoundDescription = value; }
        }

        [DefaultValue("")]
        [ProtoMember(3, IsRequired=false, Name="mSoundName", DataFormat=DataFormat.Default)]
        public string mSoundName
        {
            get { return this._mSoundName; }
            set { this._mSoundName = value; }
        }

        /// <summary>
        /// Remarks is the last declared tag. Any later member must continue from 5, and the numbers
        /// 1 to 4 must not be reused.
        /// </summary>
        [DefaultValue("")]
        [ProtoMember(4, IsRequired=false, Name="mRemarks", DataFormat=DataFormat.Default)]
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
    /// This is the container for Sound_BirdsPartyItem rows.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "Sound_BirdsParty")]
    public class Sound_BirdsParty : IExtensible
    {
        /// <summary>
        /// The getter always returns this one instance, so callers that hold the list see changes
        /// made by later deserialization into this object.
        /// </summary>
        private readonly List<Sound_BirdsPartyItem> _mSzDataList = new List<Sound_BirdsPartyItem>();

        [ProtoMember(1, Name = "mSzDataList", DataFormat = DataFormat.Default)]
        public List<Sound_BirdsPartyItem> mSzDataList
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
    /// This is the CashCove sound row, with the same tags and defaults as the other item types.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "Sound_CashCoveItem")]
    public class Sound_CashCoveItem : IExtensible
    {
        private int _mSoundID;
        private string _mSoundDescription = string.Empty;
        private string _mSoundName = string.Empty;
        private string _mRemarks = string.Empty;
        private IExtension extensionObject;

        /// <summary>
        /// The ID is a signed int written as a varint. For example, an ID of 1 takes two bytes in
        /// total: key 0x08 followed by value 0x01.
        /// </summary>
        [DefaultValue(0)]
        [ProtoMember(1, IsRequired=false, Name="mSoundID", DataFormat=DataFormat.TwosComplement)]
        public int mSoundID
        {
            get { return this._mSoundID; }
            set { this._mSoundID = value; }
        }

        [DefaultValue("")]
        [ProtoMember(2, IsRequired=false, Name="mSoundDescription", DataFormat=DataFormat.Default)]
        public string mSoundDescription
        {
            get { return this._mSoundDescription; }
            set { this._mSoundDescription = value; }
        }

        [DefaultValue("")]
        [ProtoMember(3, IsRequired=false, Name="mSoundName", DataFormat=DataFormat.Default)]
        public string mSoundName
        {
            get { return this._mSoundName; }
            set { this._mSoundName = value; }
        }

        /// <summary>
        /// An empty remark is skipped on write, so an item with only an ID set encodes as just the
        /// ID's key and varint.
        /// </summary>
        [DefaultValue("")]
        [ProtoMember(4, IsRequired=false, Name="mRemarks", DataFormat=DataFormat.Default)]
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
    /// This is the container for Sound_CashCoveItem rows.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "Sound_CashCove")]
    public class Sound_CashCove : IExtensible
    {
        /// <summary>
        /// The field is readonly, so the list is never replaced. Clear() is the only way to empty
        /// it.
        /// </summary>
        private readonly List<Sound_CashCoveItem> _mSzDataList = new List<Sound_CashCoveItem>();

        [ProtoMember(1, Name = "mSzDataList", DataFormat = DataFormat.Default)]
        public List<Sound_CashCoveItem> mSzDataList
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
    /// This row type breaks the Sound_ prefix naming used by the other types. Its contract name
    /// "DominoSoundItem" appears in generated schemas, but the wire layout matches the other items.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "DominoSoundItem")]
    public class DominoSoundItem : IExtensible
    {
        private int _mSoundID;
        private string _mSoundDescription = string.Empty;
        private string _mSoundName = string.Empty;
        private string _mRemarks = string.Empty;
        private IExtension extensionObject;

        [DefaultValue(0)]
        [ProtoMember(1, IsRequired=false, Name="mSoundID", DataFormat=DataFormat.TwosComplement)]
        public int mSoundID
        {
            get { return this._mSoundID; }
            set { this._mSoundID = value; }
        }

        [DefaultValue("")]
        [ProtoMember(2, IsRequired=false, Name="mSoundDescription", DataFormat=DataFormat.Default)]
        public string mSoundDescription
        {
            get { return this._mSoundDescription; }
            set { this._mSoundDescription = value; }
        }

        [DefaultValue("")]
        [ProtoMember(3, IsRequired=false, Name="mSoundName", DataFormat=DataFormat.Default)]
        public string mSoundName
        {
            get { return this._mSoundName; }
            set { this._mSoundName = value; }
        }

        [DefaultValue("")]
        [ProtoMember(4, IsRequired=false, Name="mRemarks", DataFormat=DataFormat.Default)]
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
    /// This is the container for DominoSoundItem rows, with the contract name "DominoSound".
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "DominoSound")]
    public class DominoSound : IExtensible
    {
        /// <summary>
        /// Deserialization adds rows to this list through the getter, in the order they appear in
        /// the stream.
        /// </summary>
        private readonly List<DominoSoundItem> _mSzDataList = new List<DominoSoundItem>();

        [ProtoMember(1, Name = "mSzDataList", DataFormat = DataFormat.Default)]
        public List<DominoSoundItem> mSzDataList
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
    /// This is the Lottery sound row, with four optional members and tags 1 to 4.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "Sound_LotteryItem")]
    public class Sound_LotteryItem : IExtensible
    {
        private int _mSoundID;
        private string _mSoundDescription = string.Empty;
        private string _mSoundName = string.Empty;
        private string _mRemarks = string.Empty;
        private IExtension extensionObject;

        /// <summary>
        /// Varint encoding means IDs from 0 to 127 take one value byte and IDs from 128 to 16383
        /// take two. For example, 127 encodes as 0x7F and 128 encodes as 0x80 0x01.
        /// </summary>
        [DefaultValue(0)]
        [ProtoMember(1, IsRequired=false, Name="mSoundID", DataFormat=DataFormat.TwosComplement)]
        public int mSoundID
        {
            get { return this._mSoundID; }
            set { this._mSoundID = value; }
        }

        [DefaultValue("")]
        [ProtoMember(2, IsRequired=false, Name="mSoundDescription", DataFormat=DataFormat.Default)]
        public string mSoundDescription
        {
            get { return this._mSoundDescription; }
            set { this._mSoundDescription = value; }
        }

        [DefaultValue("")]
        [ProtoMember(3, IsRequired=false, Name="mSoundName", DataFormat=DataFormat.Default)]
        public string mSoundName
        {
            get { return this._mSoundName; }
            set { this._mSoundName = value; }
        }

        [DefaultValue("")]
        [ProtoMember(4, IsRequired=false, Name="mRemarks", DataFormat=DataFormat.Default)]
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
    /// This is the container for Sound_LotteryItem rows.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "Sound_Lottery")]
    public class Sound_Lottery : IExtensible
    {
        /// <summary>
        /// Like the other tables, this list is only ever appended to by protobuf-net and has no
        /// setter.
        /// </summary>
        private readonly List<Sound_LotteryItem> _mSzDataList = new List<Sound_LotteryItem>();

        [ProtoMember(1, Name = "mSzDataList", DataFormat = DataFormat.Default)]
        public List<Sound_LotteryItem> mSzDataList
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
    /// This is the NostrumGems sound row, laid out like every other item type in this file.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "Sound_NostrumGemsItem")]
    public class Sound_NostrumGemsItem : IExtensible
    {
        private int _mSoundID;
        private string _mSoundDescription = string.Empty;
        private string _mSoundName = string.Empty;
        private string _mRemarks = string.Empty;
        private IExtension extensionObject;

        /// <summary>
        /// The ID is written only when it is non-zero, because DefaultValue(0) matches the field's
        /// initial value.
        /// </summary>
        [DefaultValue(0)]
        [ProtoMember(1, IsRequired=false, Name="mSoundID", DataFormat=DataFormat.TwosComplement)]
        public int mSoundID
        {
            get { return this._mSoundID; }
            set { this._mSoundID = value; }
        }

        [DefaultValue("")]
        [ProtoMember(2, IsRequired=false, Name="mSoundDescription", DataFormat=DataFormat.Default)]
        public string mSoundDescription
        {
            get { return this._mSoundDescription; }
            set { this._mSoundDescription = value; }
        }

        [DefaultValue("")]
        [ProtoMember(3, IsRequired=false, Name="mSoundName", DataFormat=DataFormat.Default)]
        public string mSoundName
        {
            get { return this._mSoundName; }
            set { this._mSoundName = value; }
        }

        /// <summary>
        /// A remark string is written with its length prefix. For example, a 3-character ASCII
        /// remark takes five bytes: key 0x22, length 0x03, and three data bytes.
        /// </summary>
        [DefaultValue("")]
        [ProtoMember(4, IsRequired=false, Name="mRemarks", DataFormat=DataFormat.Default)]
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
    /// This is the container for Sound_NostrumGemsItem rows, with one repeated field under tag 1.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "Sound_NostrumGems")]
    public class Sound_NostrumGems : IExtensible
    {
        /// <summary>
        /// A table with no rows deserializes to this empty list, never to null, because the field
        /// is created with the object.
        /// </summary>
        private readonly List<Sound_NostrumGemsItem> _mSzDataList = new List<Sound_NostrumGemsItem>();

        [ProtoMember(1, Name = "mSzDataList", DataFormat = DataFormat.Default)]
        public List<Sound_NostrumGemsItem> mSzDataList
        {
            get { return this._mSzDataList; }
        }

        private IExtension extensionObject;

        /// <summary>
        /// Unknown fields at the table level are kept here, separate from the unknown fields stored
        /// on each row.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
