/*
 * Stores SICBO sound entries for protobuf-net. Sound_SICBO wraps a repeated field 1 of
 * Sound_SICBOItem, and each item keeps an ID and description, name and remarks strings under field
 * numbers 1 to 4. Properties and Get/Set methods share one set of backing fields.
 */
namespace FenbeNex
{
	[System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = @"Sound_SICBO")]
	public class Sound_SICBO : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoMember(1, Name = @"mSzDataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public System.Collections.Generic.List<Sound_SICBOItem> mSzDataList
		{
			// Because the property is get-only, protobuf-net fills the existing list during
			// deserialization.
			get => _mSzDataList;
		}

		/// <summary>
		/// Both accessors return this same list, so a caller that adds to the result of GetDataList
		/// changes what gets serialized.
		/// </summary>
		private readonly System.Collections.Generic.List<Sound_SICBOItem> _mSzDataList = new System.Collections.Generic.List<Sound_SICBOItem>();

		public System.Collections.Generic.List<Sound_SICBOItem> GetDataList() => _mSzDataList;

		private global::ProtoBuf.IExtension extensionObject;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}

namespace FenbeNex
{
	[System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = @"Sound_SICBOItem")]
	public class Sound_SICBOItem : global::ProtoBuf.IExtensible
	{
		private int _mSoundID;
		/// <summary>
		/// This is encoded as a varint. Since 0 is the declared default, it is skipped on output,
		/// while negative IDs cost ten bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"mSoundID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int mSoundID
		{
			get => _mSoundID;
			set => _mSoundID = value;
		}

		private string _mSoundDescription = string.Empty;
		/// <summary>
		/// An empty description equals the declared default and is not written, and string.Empty
		/// means a missing field 2 reads back as "".
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"mSoundDescription", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string mSoundDescription
		{
			get => _mSoundDescription;
			set => _mSoundDescription = value;
		}

		private string _mSoundName = string.Empty;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"mSoundName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string mSoundName
		{
			get => _mSoundName;
			set => _mSoundName = value;
		}

		private string _mRemarks = string.Empty;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"mRemarks", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string mRemarks
		{
			get => _mRemarks;
			set => _mRemarks = value;
		}

		/// <summary>
		/// The Get/Set pairs and the properties point at the same fields, so either can be used
		/// interchangeably.
		/// </summary>
		public int GetSoundId() => _mSoundID;
		public void SetSoundId(int value) => _mSoundID = value;
		public string GetSoundDescription() => _mSoundDescription;
		public void SetSoundDescription(string value) => _mSoundDescription = value;
		public string GetSoundName() => _mSoundName;
		public void SetSoundName(string value) => _mSoundName = value;
		public string GetRemarks() => _mRemarks;
		public void SetRemarks(string value) => _mRemarks = value;

		private global::ProtoBuf.IExtension extensionObject;

		/// <summary>
		/// Unknown field numbers are held in extensionObject, which is allocated only when
		/// createIfMissing is true, and are rewritten on the next save.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
