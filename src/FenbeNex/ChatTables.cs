/*
 * protobuf-net contracts for the two tables. Each table class holds one repeated member (tag 1)
 * listing its rows. Rows have mID at tag 1, mGameID at tag 2 and the emotion name or text id at
 * tag 3. IExtensible keeps any fields a reader does not know in extensionObject.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

// The chat tables of the card games, read with GameRes: the emotions (ChatEmoj, the name of each
// emotion's images) and the short messages (ChatCommon, the text id of each), each row for one
// game (mGameID).
namespace FenbeNex
{
    [Serializable]
    [ProtoContract(Name = "ChatEmojItem")]
    public class ChatEmojItem : IExtensible
    {
        private int _mID;
        private int _mGameID;
        /// <summary>
        /// Starts as an empty string and not null; with DefaultValue("") an empty name is not
        /// written when serialized.
        /// </summary>
        private string _mEmojName = string.Empty;
        private IExtension extensionObject;

        [DefaultValue(0)]
        [ProtoMember(1, IsRequired = false, Name = "mID", DataFormat = DataFormat.TwosComplement)]
        public int mID
        {
            get { return this._mID; }
            set { this._mID = value; }
        }

        [DefaultValue(0)]
        [ProtoMember(2, IsRequired = false, Name = "mGameID", DataFormat = DataFormat.TwosComplement)]
        public int mGameID
        {
            get { return this._mGameID; }
            set { this._mGameID = value; }
        }

        [DefaultValue("")]
        [ProtoMember(3, IsRequired = false, Name = "mEmojName", DataFormat = DataFormat.Default)]
        public string mEmojName
        {
            get { return this._mEmojName; }
            set { this._mEmojName = value; }
        }

        /// <summary>
        /// Builds the extension store on first use only when createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    [Serializable]
    [ProtoContract(Name = "ChatEmoj")]
    public class ChatEmoj : IExtensible
    {
        /// <summary>
        /// There is no setter, so protobuf-net adds rows into this existing list; rows with a
        /// repeated mID are all kept.
        /// </summary>
        private readonly List<ChatEmojItem> _mSzDataList = new List<ChatEmojItem>();
        private IExtension extensionObject;

        [ProtoMember(1, Name = "mSzDataList", DataFormat = DataFormat.Default)]
        public List<ChatEmojItem> mSzDataList
        {
            get { return this._mSzDataList; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    [Serializable]
    [ProtoContract(Name = "ChatCommonItem")]
    public class ChatCommonItem : IExtensible
    {
        private int _mID;
        private int _mGameID;
        /// <summary>
        /// The text id of the message; DefaultValue(0) means a zero id is not written.
        /// </summary>
        private int _mLocID;
        private IExtension extensionObject;

        [DefaultValue(0)]
        [ProtoMember(1, IsRequired = false, Name = "mID", DataFormat = DataFormat.TwosComplement)]
        public int mID
        {
            get { return this._mID; }
            set { this._mID = value; }
        }

        [DefaultValue(0)]
        [ProtoMember(2, IsRequired = false, Name = "mGameID", DataFormat = DataFormat.TwosComplement)]
        public int mGameID
        {
            get { return this._mGameID; }
            set { this._mGameID = value; }
        }

        [DefaultValue(0)]
        [ProtoMember(3, IsRequired = false, Name = "mLocID", DataFormat = DataFormat.TwosComplement)]
        public int mLocID
        {
            get { return this._mLocID; }
            set { this._mLocID = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    [Serializable]
    [ProtoContract(Name = "ChatCommon")]
    public class ChatCommon : IExtensible
    {
        /// <summary>
        /// Filled the same way as the emotion list: rows are added into this readonly list in the
        /// order read.
        /// </summary>
        private readonly List<ChatCommonItem> _mSzDataList = new List<ChatCommonItem>();
        private IExtension extensionObject;

        [ProtoMember(1, Name = "mSzDataList", DataFormat = DataFormat.Default)]
        public List<ChatCommonItem> mSzDataList
        {
            get { return this._mSzDataList; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
