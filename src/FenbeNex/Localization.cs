/*
 * Holds a protobuf-net list of LocalizationItem rows inside the Localization wrapper. Each row
 * carries an integer mID, two strings and an integer mCanUse. Deserialization appends rows to the
 * readonly mSzDataList in the order they appear in the data. Fields missing from a row keep their
 * initializer values of 0 or string.Empty. Neither class reads its own fields, so any check of
 * mCanUse or choice among rows is left to callers.
 */
namespace FenbeNex
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LocalizationItem")]
	public class LocalizationItem : global::ProtoBuf.IExtensible
	{
		private int _mID;
		
		private string _mLanguage = string.Empty;

		private string _mLanguageDes = string.Empty;
		
		private int _mCanUse;

		private global::ProtoBuf.IExtension extensionObject;

		public LocalizationItem()
		{
		}

		[global::ProtoBuf.ProtoMember(1, IsRequired=false, Name=@"mID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int mID
		{
			get { return this._mID; }
			set { this._mID = value; }
		}

		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name=@"mLanguage", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string mLanguage
		{
			get { return this._mLanguage; }
			set { this._mLanguage = value; }
		}

		[global::ProtoBuf.ProtoMember(3, IsRequired=false, Name=@"mLanguageDes", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string mLanguageDes
		{
			get { return this._mLanguageDes; }
			set { this._mLanguageDes = value; }
		}

		/// <summary>
		/// mCanUse is a plain int, not a bool, so any value round-trips. Because 0 is the default
		/// and is never written, a row with mCanUse 0 and a row with the field absent read back the
		/// same.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired=false, Name=@"mCanUse", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int mCanUse
		{
			get { return this._mCanUse; }
			set { this._mCanUse = value; }
		}
		#region Implementation of IExtensible
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		#endregion
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Localization")]
	public class Localization : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// The list is created here and never replaced, so a Localization object read twice holds
		/// the rows of both reads.
		/// </summary>
		private readonly global::System.Collections.Generic.List<LocalizationItem> _mSzDataList = new global::System.Collections.Generic.List<LocalizationItem>();

		private global::ProtoBuf.IExtension extensionObject;

		public Localization()
		{
		}

		[global::ProtoBuf.ProtoMember(1, Name=@"mSzDataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<LocalizationItem> mSzDataList
		{
			get { return this._mSzDataList; }
		}
		#region Implementation of IExtensible
		/// <summary>
		/// Returns only the wrapper's store for unrecognised tags; each LocalizationItem keeps its
		/// own.
		/// </summary>
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		#endregion
	}
}
