/*
 * Same layout as the other sound tables. A container's field 1 repeats Sound_RouletteItem entries,
 * and each entry holds an ID and three text fields. Callers reach the one list through either
 * mSzDataList or GetDataList.
 */
namespace FenbeNex
{
	[System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = @"Sound_Roulette")]
	public class Sound_Roulette : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoMember(1, Name = @"mSzDataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public System.Collections.Generic.List<Sound_RouletteItem> mSzDataList
		{
			// Read-only access means deserialization appends the decoded items to this existing
			// list.
			get => _mSzDataList;
		}

		/// <summary>
		/// The list is readonly and built with the object, so it is never null, even when the data
		/// holds no items.
		/// </summary>
		private readonly System.Collections.Generic.List<Sound_RouletteItem> _mSzDataList = new System.Collections.Generic.List<Sound_RouletteItem>();

		public System.Collections.Generic.List<Sound_RouletteItem> GetDataList() => _mSzDataList;

		/// <summary>
		/// protobuf-net stores unrecognised field numbers here so that rewriting the container does
		/// not drop them.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}

namespace FenbeNex
{
	[System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = @"Sound_RouletteItem")]
	public class Sound_RouletteItem : global::ProtoBuf.IExtensible
	{
		private int _mSoundID;
		/// <summary>
		/// Field 1 uses two's complement varint encoding. A value equal to the DefaultValue of 0 is
		/// skipped on write, so reading it back still gives 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"mSoundID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int mSoundID
		{
			get => _mSoundID;
			set => _mSoundID = value;
		}

		/// <summary>
		/// Initialised to string.Empty so an absent field 2 decodes as an empty string rather than
		/// null.
		/// </summary>
		private string _mSoundDescription = string.Empty;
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
		/// These accessors share the backing fields with the protobuf-mapped properties, so a value
		/// set here is what gets serialized.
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
		/// Hands protobuf-net the unknown-field store for this item, building it only when
		/// createIfMissing is true.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
