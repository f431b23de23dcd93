/*
 * Defines protobuf-net message contracts for ID-keyed string tables, each made of an item class
 * that holds an integer mID plus several per-language string fields, and a container class that
 * holds an ordered list of those items. A caller deserializes a container from a protobuf stream,
 * protobuf-net appends one item per encoded element to the container's list, and lookups then walk
 * that list. Item classes come in two wire layouts: mID with enValue, thValue and inValue at tags
 * 1 to 4, or mID with cnValue, enValue, viValue, thValue and inValue at tags 1 to 6. Every
 * property has a matching Get/Set method pair over the same backing field, so both access paths
 * always agree. No state is shared between instances, and nothing here checks IDs or values.
 */
namespace FenbeNex
{
    /// <summary>
    /// Contract for one row of the Language_BanderQ table, using the four-field layout. The
    /// contract Name fixes the message name protobuf-net reports for this type, so renaming the C#
    /// class leaves that name as it is. The wire format depends only on the tag numbers in the
    /// ProtoMember attributes below. Changing a tag makes existing data decode into the wrong field
    /// or be dropped.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Language_BanderQItem")]
    public class Language_BanderQItem : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A public parameterless constructor is what protobuf-net calls to create each item while
        /// deserializing. Field initializers run here, so a freshly decoded item starts with mID 0
        /// and all strings empty before stream values are applied.
        /// </summary>
        public Language_BanderQItem() { }

        /// <summary>
        /// Holds the row key and starts at 0. Nothing here enforces uniqueness, so duplicate IDs
        /// within one list are kept side by side in stream order.
        /// </summary>
        private int _mID;
        /// <summary>
        /// With IsRequired false and a default of 0, protobuf-net omits mID when it equals 0, and a
        /// missing field leaves the field at 0, so 0 round-trips. TwosComplement writes a plain
        /// varint after tag byte 0x08 ((1&lt;&lt;3)|0). For example, 5 encodes as 08 05 and 300 as
        /// 08 AC 02. Because this is not ZigZag, -1 becomes a ten-byte varint, eleven bytes in
        /// total.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"mID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int mID
        {
            get { return _mID; }
            set { _mID = value; }
        }
        /// <summary>
        /// Initialized to string.Empty, so an item whose stream lacks tag 2 reads back as an empty
        /// string rather than null.
        /// </summary>
        private string _enValue = string.Empty;
        /// <summary>
        /// Tag 2 is length-delimited, so the tag byte is 0x12 ((2&lt;&lt;3)|2). The value "abc"
        /// encodes as 12 03 61 62 63, five bytes. The length prefix counts UTF-8 bytes, not chars,
        /// so non-ASCII text is longer on the wire than its string Length. An empty string matches
        /// the DefaultValue and is not written.
        /// </summary>
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"enValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string enValue
        {
            get { return _enValue; }
            set { _enValue = value; }
        }
        /// <summary>
        /// Same storage rules as _enValue. Tag 3 gives the tag byte 0x1A ((3&lt;&lt;3)|2).
        /// </summary>
        private string _thValue = string.Empty;
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"thValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string thValue
        {
            get { return _thValue; }
            set { _thValue = value; }
        }
        /// <summary>
        /// Tag 4 gives the tag byte 0x22 ((4&lt;&lt;3)|2). As with the other strings, the empty
        /// default is skipped on write and restored by the initializer on read.
        /// </summary>
        private string _inValue = string.Empty;
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"inValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string inValue
        {
            get { return _inValue; }
            set { _inValue = value; }
        }
        /// <summary>
        /// Stays null until protobuf-net needs somewhere to keep fields whose tags this class does
        /// not declare. Those unknown fields are then retained so they can be written back out on
        /// re-serialization.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Delegates to Extensible.GetExtensionObject, passing the field by ref so the library can
        /// create and store the extension object in place when createIfMissing is true. When it is
        /// false and nothing has been stored, the null field is passed through.
        /// </summary>
        private global::ProtoBuf.IExtension GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        /// <summary>
        /// Explicit implementation, so the extension hook is reachable only through an IExtensible
        /// reference. The private method above does the work.
        /// </summary>
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return GetExtensionObject(createIfMissing); }
        /// <summary>
        /// Reads _mID directly, so the result always equals what the mID property returns. The
        /// Get/Set pairs below follow the same pattern for each field.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public int GetMID()
        {
            return _mID;
        }
        /// <summary>
        /// Writes the same field that the mID property and protobuf-net deserialization write.
        /// Whichever happens last wins.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public void SetMID(int value)
        {
            _mID = value;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public string GetEnValue()
        {
            return _enValue;
        }
        /// <summary>
        /// No null check is made, so a null passed here is stored and returned as-is by GetEnValue
        /// and enValue.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public void SetEnValue(string value)
        {
            _enValue = value;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public string GetThValue()
        {
            return _thValue;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public void SetThValue(string value)
        {
            _thValue = value;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public string GetInValue()
        {
            return _inValue;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public void SetInValue(string value)
        {
            _inValue = value;
        }
    }
    /// <summary>
    /// Container for Language_BanderQItem rows. Its only declared field is the list at tag 1, so
    /// the encoded form is just a sequence of embedded item messages.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Language_BanderQ")]
    public class Language_BanderQ : global::ProtoBuf.IExtensible
    {
        public Language_BanderQ() { }

        /// <summary>
        /// readonly and created eagerly, so the list is never null. An empty stream deserializes to
        /// an empty list. Since the reference cannot be replaced, everything populates this one
        /// instance through Add.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Language_BanderQItem> _mSzDataList = new global::System.Collections.Generic.List<Language_BanderQItem>();
        /// <summary>
        /// Each element is written as its own tag-1 length-delimited entry (tag byte 0x0A) in list
        /// order. For an item with mID 5 and enValue "abc", the inner bytes 08 05 12 03 61 62 63
        /// are seven bytes, so the entry is 0A 07 followed by them, nine bytes. An empty list
        /// writes nothing. A null element in the list is not a valid entry.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"mSzDataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Language_BanderQItem> mSzDataList
        {
            // There is no setter, so protobuf-net fills the existing list by adding to it.
            // Deserializing into an instance that already holds rows appends the decoded rows
            // after the old ones instead of replacing them.
            get { return _mSzDataList; }
        }
        /// <summary>
        /// Unknown-field storage for the container, used in the same way as in the item classes.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        private global::ProtoBuf.IExtension GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return GetExtensionObject(createIfMissing); }
        /// <summary>
        /// Returns the live list, not a copy, so callers that add, remove or reorder entries change
        /// what the next serialization writes.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public global::System.Collections.Generic.List<Language_BanderQItem> GetMSzDataList()
        {
            return _mSzDataList;
        }
    }
    /// <summary>
    /// Same four-field layout and tag numbers as Language_BanderQItem under a different contract
    /// name. Byte streams of the two types are therefore interchangeable field for field, but the
    /// C# types are not.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Language_BanderSKItem")]
    public class Language_BanderSKItem : global::ProtoBuf.IExtensible
    {
        public Language_BanderSKItem() { }

        /// <summary>
        /// Row key with the same encoding as in Language_BanderQItem: 0 is omitted on write, and
        /// negatives take eleven bytes with the tag.
        /// </summary>
        private int _mID;
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"mID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int mID
        {
            get { return _mID; }
            set { _mID = value; }
        }
        /// <summary>
        /// Tag 2 in this layout. An absent field leaves the initializer's empty string.
        /// </summary>
        private string _enValue = string.Empty;
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"enValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string enValue
        {
            get { return _enValue; }
            set { _enValue = value; }
        }
        /// <summary>
        /// Tag 3 (byte 0x1A). The empty default is omitted.
        /// </summary>
        private string _thValue = string.Empty;
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"thValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string thValue
        {
            get { return _thValue; }
            set { _thValue = value; }
        }
        /// <summary>
        /// Tag 4 (byte 0x22). The empty default is omitted.
        /// </summary>
        private string _inValue = string.Empty;
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"inValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string inValue
        {
            get { return _inValue; }
            set { _inValue = value; }
        }
        /// <summary>
        /// Holds fields from the stream that have no matching tag here, so that they survive a
        /// read-then-write cycle.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        private global::ProtoBuf.IExtension GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return GetExtensionObject(createIfMissing); }
        /// <summary>
        /// Returns the same backing field the mID property exposes.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public int GetMID()
        {
            return _mID;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public void SetMID(int value)
        {
            _mID = value;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public string GetEnValue()
        {
            return _enValue;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public void SetEnValue(string value)
        {
            _enValue = value;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public string GetThValue()
        {
            return _thValue;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public void SetThValue(string value)
        {
            _thValue = value;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public string GetInValue()
        {
            return _inValue;
        }
        /// <summary>
        /// Stores the argument without validation, null included.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public void SetInValue(string value)
        {
            _inValue = value;
        }
    }
    /// <summary>
    /// Container for Language_BanderSKItem rows, with the same single repeated field at tag 1 as
    /// the other containers.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Language_BanderSK")]
    public class Language_BanderSK : global::ProtoBuf.IExtensible
    {
        public Language_BanderSK() { }

        /// <summary>
        /// Never null and never replaced. Repeated deserialization into one instance accumulates
        /// rows.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Language_BanderSKItem> _mSzDataList = new global::System.Collections.Generic.List<Language_BanderSKItem>();
        [global::ProtoBuf.ProtoMember(1, Name = @"mSzDataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Language_BanderSKItem> mSzDataList
        {
            // Getter only. The list itself is mutable through this reference.
            get { return _mSzDataList; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        private global::ProtoBuf.IExtension GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return GetExtensionObject(createIfMissing); }
        /// <summary>
        /// Hands out the live list. Edits through it affect later serialization.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public global::System.Collections.Generic.List<Language_BanderSKItem> GetMSzDataList()
        {
            return _mSzDataList;
        }
    }
    /// <summary>
    /// Four-field row for the Language_Big2 table, using the same tags 1 to 4 as the BanderQ and
    /// BanderSK items.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Language_Big2Item")]
    public class Language_Big2Item : global::ProtoBuf.IExtensible
    {
        public Language_Big2Item() { }

        /// <summary>
        /// Integer key, written only when non-zero.
        /// </summary>
        private int _mID;
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"mID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int mID
        {
            get { return _mID; }
            set { _mID = value; }
        }
        /// <summary>
        /// Length-delimited at tag 2 (0x12). An empty string is not emitted.
        /// </summary>
        private string _enValue = string.Empty;
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"enValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string enValue
        {
            get { return _enValue; }
            set { _enValue = value; }
        }
        /// <summary>
        /// Tag 3, omitted when empty.
        /// </summary>
        private string _thValue = string.Empty;
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"thValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string thValue
        {
            get { return _thValue; }
            set { _thValue = value; }
        }
        /// <summary>
        /// Tag 4, omitted when empty.
        /// </summary>
        private string _inValue = string.Empty;
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"inValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string inValue
        {
            get { return _inValue; }
            set { _inValue = value; }
        }
        /// <summary>
        /// Lazily filled by protobuf-net with unrecognized fields.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        private global::ProtoBuf.IExtension GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return GetExtensionObject(createIfMissing); }
        /// <summary>
        /// Same value as the mID property. Get/Set methods and properties can be mixed freely.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public int GetMID()
        {
            return _mID;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public void SetMID(int value)
        {
            _mID = value;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public string GetEnValue()
        {
            return _enValue;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public void SetEnValue(string value)
        {
            _enValue = value;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public string GetThValue()
        {
            return _thValue;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public void SetThValue(string value)
        {
            _thValue = value;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public string GetInValue()
        {
            return _inValue;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public void SetInValue(string value)
        {
            _inValue = value;
        }
    }
    /// <summary>
    /// List-of-rows container for Language_Big2Item, encoded as repeated tag-1 entries.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Language_Big2")]
    public class Language_Big2 : global::ProtoBuf.IExtensible
    {
        public Language_Big2() { }

        /// <summary>
        /// Created with the instance and kept for its lifetime, so the list is empty, not null,
        /// when no rows were read.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Language_Big2Item> _mSzDataList = new global::System.Collections.Generic.List<Language_Big2Item>();
        [global::ProtoBuf.ProtoMember(1, Name = @"mSzDataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Language_Big2Item> mSzDataList
        {
            get { return _mSzDataList; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        private global::ProtoBuf.IExtension GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return GetExtensionObject(createIfMissing); }
        /// <summary>
        /// Returns the same list the property exposes, without copying.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public global::System.Collections.Generic.List<Language_Big2Item> GetMSzDataList()
        {
            return _mSzDataList;
        }
    }
    /// <summary>
    /// Six-field row layout. Here cnValue takes tag 2 and enValue moves to tag 3, so a stream
    /// written from one of the four-field items would put its enValue into cnValue and its thValue
    /// into enValue if read as this type. Tags 1 to 6 must stay as they are for existing data to
    /// decode.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Language_BirdsPartyItem")]
    public class Language_BirdsPartyItem : global::ProtoBuf.IExtensible
    {
        public Language_BirdsPartyItem() { }

        /// <summary>
        /// Row key at tag 1 with the same varint rules: 0 is skipped, and a negative value costs
        /// eleven bytes.
        /// </summary>
        private int _mID;
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"mID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int mID
        {
            get { return _mID; }
            set { _mID = value; }
        }
        /// <summary>
        /// Tag 2, tag byte 0x12. An empty string matches the default and is left out of the stream.
        /// </summary>
        private string _cnValue = string.Empty;
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"cnValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string cnValue
        {
            get { return _cnValue; }
            set { _cnValue = value; }
        }
        /// <summary>
        /// Tag 3 in this layout (0x1A), unlike tag 2 in the four-field items. Copying enValue
        /// between the two kinds must go through the properties, not raw bytes.
        /// </summary>
        private string _enValue = string.Empty;
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"enValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string enValue
        {
            get { return _enValue; }
            set { _enValue = value; }
        }
        /// <summary>
        /// Tag 4, tag byte 0x22. The empty default is skipped.
        /// </summary>
        private string _viValue = string.Empty;
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"viValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string viValue
        {
            get { return _viValue; }
            set { _viValue = value; }
        }
        /// <summary>
        /// Tag 5, tag byte 0x2A ((5&lt;&lt;3)|2).
        /// </summary>
        private string _thValue = string.Empty;
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"thValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string thValue
        {
            get { return _thValue; }
            set { _thValue = value; }
        }
        /// <summary>
        /// Tag 6, tag byte 0x32 ((6&lt;&lt;3)|2). An item with only mID 1 and inValue "x" encodes
        /// as 08 01 32 01 78, five bytes.
        /// </summary>
        private string _inValue = string.Empty;
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"inValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string inValue
        {
            get { return _inValue; }
            set { _inValue = value; }
        }
        /// <summary>
        /// Extension storage for tags outside 1 to 6.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        private global::ProtoBuf.IExtension GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return GetExtensionObject(createIfMissing); }
        [global::System.Runtime.CompilerServices.SpecialName]
        public int GetMID()
        {
            return _mID;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public void SetMID(int value)
        {
            _mID = value;
        }
        /// <summary>
        /// Reads the tag-2 field. Its value matches cnValue at all times.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public string GetCnValue()
        {
            return _cnValue;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public void SetCnValue(string value)
        {
            _cnValue = value;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public string GetEnValue()
        {
            return _enValue;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public void SetEnValue(string value)
        {
            _enValue = value;
        }
        /// <summary>
        /// Reads the tag-4 field, the same storage as viValue.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public string GetViValue()
        {
            return _viValue;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public void SetViValue(string value)
        {
            _viValue = value;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public string GetThValue()
        {
            return _thValue;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public void SetThValue(string value)
        {
            _thValue = value;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public string GetInValue()
        {
            return _inValue;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public void SetInValue(string value)
        {
            _inValue = value;
        }
    }
    /// <summary>
    /// Container for Language_BirdsPartyItem rows. The layout is identical to the other containers,
    /// so only the item type tells them apart.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Language_BirdsParty")]
    public class Language_BirdsParty : global::ProtoBuf.IExtensible
    {
        public Language_BirdsParty() { }

        /// <summary>
        /// Pre-allocated and readonly. Decoded rows are appended in stream order.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Language_BirdsPartyItem> _mSzDataList = new global::System.Collections.Generic.List<Language_BirdsPartyItem>();
        [global::ProtoBuf.ProtoMember(1, Name = @"mSzDataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Language_BirdsPartyItem> mSzDataList
        {
            get { return _mSzDataList; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        private global::ProtoBuf.IExtension GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return GetExtensionObject(createIfMissing); }
        /// <summary>
        /// Exposes the live list. Clearing it before deserializing into the same instance prevents
        /// rows from doubling.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public global::System.Collections.Generic.List<Language_BirdsPartyItem> GetMSzDataList()
        {
            return _mSzDataList;
        }
    }
    /// <summary>
    /// Six-field row with the same tags as Language_BirdsPartyItem, so the wire bytes of the two
    /// are compatible.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Language_CASHCOVEItem")]
    public class Language_CASHCOVEItem : global::ProtoBuf.IExtensible
    {
        public Language_CASHCOVEItem() { }

        /// <summary>
        /// Key at tag 1. Values are not checked, and duplicates across rows are kept.
        /// </summary>
        private int _mID;
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"mID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int mID
        {
            get { return _mID; }
            set { _mID = value; }
        }
        /// <summary>
        /// Tag 2, empty by default and then omitted.
        /// </summary>
        private string _cnValue = string.Empty;
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"cnValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string cnValue
        {
            get { return _cnValue; }
            set { _cnValue = value; }
        }
        /// <summary>
        /// Tag 3 in this six-field layout.
        /// </summary>
        private string _enValue = string.Empty;
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"enValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string enValue
        {
            get { return _enValue; }
            set { _enValue = value; }
        }
        /// <summary>
        /// Tag 4, omitted when empty.
        /// </summary>
        private string _viValue = string.Empty;
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"viValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string viValue
        {
            get { return _viValue; }
            set { _viValue = value; }
        }
        /// <summary>
        /// Tag 5, omitted when empty.
        /// </summary>
        private string _thValue = string.Empty;
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"thValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string thValue
        {
            get { return _thValue; }
            set { _thValue = value; }
        }
        /// <summary>
        /// Tag 6, omitted when empty.
        /// </summary>
        private string _inValue = string.Empty;
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"inValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string inValue
        {
            get { return _inValue; }
            set { _inValue = value; }
        }
        /// <summary>
        /// Null until protobuf-net meets an undeclared tag or asks for storage.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        private global::ProtoBuf.IExtension GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return GetExtensionObject(createIfMissing); }
        [global::System.Runtime.CompilerServices.SpecialName]
        public int GetMID()
        {
            return _mID;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public void SetMID(int value)
        {
            _mID = value;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public string GetCnValue()
        {
            return _cnValue;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public void SetCnValue(string value)
        {
            _cnValue = value;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public string GetEnValue()
        {
            return _enValue;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public void SetEnValue(string value)
        {
            _enValue = value;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public string GetViValue()
        {
            return _viValue;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public void SetViValue(string value)
        {
            _viValue = value;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public string GetThValue()
        {
            return _thValue;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public void SetThValue(string value)
        {
            _thValue = value;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public string GetInValue()
        {
            return _inValue;
        }
        /// <summary>
        /// Plain assignment to the tag-6 backing field. A null is not replaced with an empty string
        /// here.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public void SetInValue(string value)
        {
            _inValue = value;
        }
    }
    /// <summary>
    /// Container for Language_CASHCOVEItem rows, written as repeated embedded messages at tag 1.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Language_CASHCOVE")]
    public class Language_CASHCOVE : global::ProtoBuf.IExtensible
    {
        public Language_CASHCOVE() { }

        /// <summary>
        /// Never null. The same instance is reused across deserializations into this object.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Language_CASHCOVEItem> _mSzDataList = new global::System.Collections.Generic.List<Language_CASHCOVEItem>();
        [global::ProtoBuf.ProtoMember(1, Name = @"mSzDataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Language_CASHCOVEItem> mSzDataList
        {
            get { return _mSzDataList; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        private global::ProtoBuf.IExtension GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return GetExtensionObject(createIfMissing); }
        /// <summary>
        /// Returns the stored list itself, so changes made by callers are visible everywhere it is
        /// referenced.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public global::System.Collections.Generic.List<Language_CASHCOVEItem> GetMSzDataList()
        {
            return _mSzDataList;
        }
    }
    /// <summary>
    /// Six-field row for the Language_CasinoRoulette table, with tags 1 to 6 matching the
    /// BirdsParty and CASHCOVE items.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Language_CasinoRouletteItem")]
    public class Language_CasinoRouletteItem : global::ProtoBuf.IExtensible
    {
        public Language_CasinoRouletteItem() { }

        /// <summary>
        /// Integer key, skipped on write when 0 and left at 0 when absent on read.
        /// </summary>
        private int _mID;
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"mID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int mID
        {
            get { return _mID; }
            set { _mID = value; }
        }
        /// <summary>
        /// Tag 2 here. All five string fields share the same empty-string default behaviour.
        /// </summary>
        private string _cnValue = string.Empty;
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"cnValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string cnValue
        {
            get { return _cnValue; }
            set { _cnValue = value; }
        }
        private string _enValue = string.Empty;
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"enValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string enValue
        {
            get { return _enValue; }
            set { _enValue = value; }
        }
        private string _viValue = string.Empty;
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"viValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string viValue
        {
            get { return _viValue; }
            set { _viValue = value; }
        }
        private string _thValue = string.Empty;
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"thValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string thValue
        {
            get { return _thValue; }
            set { _thValue = value; }
        }
        /// <summary>
        /// Last declared tag, 6. Anything higher in the stream goes to the extension object.
        /// </summary>
        private string _inValue = string.Empty;
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"inValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string inValue
        {
            get { return _inValue; }
            set { _inValue = value; }
        }
        /// <summary>
        /// Unknown-field store, reached through the IExtensible implementation below.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        private global::ProtoBuf.IExtension GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return GetExtensionObject(createIfMissing); }
        [global::System.Runtime.CompilerServices.SpecialName]
        public int GetMID()
        {
            return _mID;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public void SetMID(int value)
        {
            _mID = value;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public string GetCnValue()
        {
            return _cnValue;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public void SetCnValue(string value)
        {
            _cnValue = value;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public string GetEnValue()
        {
            return _enValue;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public void SetEnValue(string value)
        {
            _enValue = value;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public string GetViValue()
        {
            return _viValue;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public void SetViValue(string value)
        {
            _viValue = value;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public string GetThValue()
        {
            return _thValue;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public void SetThValue(string value)
        {
            _thValue = value;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public string GetInValue()
        {
            return _inValue;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public void SetInValue(string value)
        {
            _inValue = value;
        }
    }
    /// <summary>
    /// Container for Language_CasinoRouletteItem rows, using the same tag-1 repeated field.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Language_CasinoRoulette")]
    public class Language_CasinoRoulette : global::ProtoBuf.IExtensible
    {
        public Language_CasinoRoulette() { }

        /// <summary>
        /// Lives as long as the container. Deserializing twice into one instance yields the rows of
        /// both streams.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Language_CasinoRouletteItem> _mSzDataList = new global::System.Collections.Generic.List<Language_CasinoRouletteItem>();
        [global::ProtoBuf.ProtoMember(1, Name = @"mSzDataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Language_CasinoRouletteItem> mSzDataList
        {
            get { return _mSzDataList; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        private global::ProtoBuf.IExtension GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return GetExtensionObject(createIfMissing); }
        /// <summary>
        /// Returns the live list, not a snapshot.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public global::System.Collections.Generic.List<Language_CasinoRouletteItem> GetMSzDataList()
        {
            return _mSzDataList;
        }
    }
    /// <summary>
    /// Another six-field row with tags 1 to 6 in the same order as the other six-field items.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Language_DominoItem")]
    public class Language_DominoItem : global::ProtoBuf.IExtensible
    {
        public Language_DominoItem() { }

        /// <summary>
        /// Row key. Any int is accepted, and negative values are legal but cost eleven bytes with
        /// the tag.
        /// </summary>
        private int _mID;
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"mID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int mID
        {
            get { return _mID; }
            set { _mID = value; }
        }
        /// <summary>
        /// Tag 2. An absent field leaves the empty initializer value.
        /// </summary>
        private string _cnValue = string.Empty;
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"cnValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string cnValue
        {
            get { return _cnValue; }
            set { _cnValue = value; }
        }
        /// <summary>
        /// Tag 3 in this layout.
        /// </summary>
        private string _enValue = string.Empty;
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"enValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string enValue
        {
            get { return _enValue; }
            set { _enValue = value; }
        }
        /// <summary>
        /// Tag 4.
        /// </summary>
        private string _viValue = string.Empty;
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"viValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string viValue
        {
            get { return _viValue; }
            set { _viValue = value; }
        }
        /// <summary>
        /// Tag 5.
        /// </summary>
        private string _thValue = string.Empty;
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"thValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string thValue
        {
            get { return _thValue; }
            set { _thValue = value; }
        }
        /// <summary>
        /// Tag 6, the highest declared field of this row.
        /// </summary>
        private string _inValue = string.Empty;
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"inValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string inValue
        {
            get { return _inValue; }
            set { _inValue = value; }
        }
        /// <summary>
        /// Receives any tag this row does not declare, so that it can be written back out.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        private global::ProtoBuf.IExtension GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return GetExtensionObject(createIfMissing); }
        /// <summary>
        /// Mirrors the mID property over the same field.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public int GetMID()
        {
            return _mID;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public void SetMID(int value)
        {
            _mID = value;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public string GetCnValue()
        {
            return _cnValue;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public void SetCnValue(string value)
        {
            _cnValue = value;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public string GetEnValue()
        {
            return _enValue;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public void SetEnValue(string value)
        {
            _enValue = value;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public string GetViValue()
        {
            return _viValue;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public void SetViValue(string value)
        {
            _viValue = value;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public string GetThValue()
        {
            return _thValue;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public void SetThValue(string value)
        {
            _thValue = value;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public string GetInValue()
        {
            return _inValue;
        }
        /// <summary>
        /// Stores the value unchanged. The next serialization writes it at tag 6 unless it is
        /// empty.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public void SetInValue(string value)
        {
            _inValue = value;
        }
    }
}
