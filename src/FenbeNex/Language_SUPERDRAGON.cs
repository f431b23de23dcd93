/*
 * Defines a two-level protobuf-net table. Language_SUPERDRAGON wraps a repeated list of
 * Language_SUPERDRAGONItem rows, and each row pairs an integer mID with five string values under
 * tags 2 to 6. Reading a message fills mSzDataList by appending one row per encoded item, in wire
 * order. These classes build no lookup by mID, so duplicate IDs stay as separate rows. Empty
 * strings and a zero mID are not written, and reading back an omitted field yields string.Empty or
 * 0 from the field initializers.
 */
namespace FenbeNex
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Language_SUPERDRAGONItem")]
	public class Language_SUPERDRAGONItem : global::ProtoBuf.IExtensible
	{
		private int _mID;
		
		private string _cnValue = string.Empty;
		
		private string _enValue = string.Empty;
		
		private string _viValue = string.Empty;
		
		private string _thValue = string.Empty;
		
		private string _inValue = string.Empty;

		private global::ProtoBuf.IExtension extensionObject;

		public Language_SUPERDRAGONItem()
		{
		}

		/// <summary>
		/// mID is only stored; its uniqueness across rows depends on the data, not on this class. A
		/// negative mID costs ten varint bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired=false, Name="mID", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int mID
		{
			get { return this._mID; }
			set { this._mID = value; }
		}

		/// <summary>
		/// The five string properties behave alike: setting one to string.Empty makes it vanish
		/// from the output, and after a round trip it reads back as string.Empty.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="cnValue", DataFormat=global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string cnValue
		{
			get { return this._cnValue; }
			set { this._cnValue = value; }
		}

		[global::ProtoBuf.ProtoMember(3, IsRequired=false, Name="enValue", DataFormat=global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string enValue
		{
			get { return this._enValue; }
			set { this._enValue = value; }
		}

		[global::ProtoBuf.ProtoMember(4, IsRequired=false, Name="viValue", DataFormat=global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string viValue
		{
			get { return this._viValue; }
			set { this._viValue = value; }
		}

		[global::ProtoBuf.ProtoMember(5, IsRequired=false, Name="thValue", DataFormat=global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string thValue
		{
			get { return this._thValue; }
			set { this._thValue = value; }
		}

		[global::ProtoBuf.ProtoMember(6, IsRequired=false, Name="inValue", DataFormat=global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string inValue
		{
			get { return this._inValue; }
			set { this._inValue = value; }
		}
		#region Implementation of IExtensible
		/// <summary>
		/// Each row keeps its own unknown-field store, separate from the one held by the
		/// Language_SUPERDRAGON wrapper.
		/// </summary>
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		#endregion
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Language_SUPERDRAGON")]
	public class Language_SUPERDRAGON : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// The list is readonly and exposed by a getter-only property, so protobuf-net adds decoded
		/// rows to this same instance. Deserializing into an object that already holds rows appends
		/// to them rather than replacing them.
		/// </summary>
		private readonly global::System.Collections.Generic.List<Language_SUPERDRAGONItem> _mSzDataList = new global::System.Collections.Generic.List<Language_SUPERDRAGONItem>();

		private global::ProtoBuf.IExtension extensionObject;

		public Language_SUPERDRAGON()
		{
		}

		/// <summary>
		/// Tag 1 has no DefaultValue. An empty list writes nothing, and a list of three rows writes
		/// three length-prefixed tag-1 entries.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name="mSzDataList", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Language_SUPERDRAGONItem> mSzDataList
		{
			get { return this._mSzDataList; }
		}
		#region Implementation of IExtensible
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		#endregion
	}
}
