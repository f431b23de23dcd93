/*
 * Defines protobuf-net messages for SuperDragon sound data. A container's field 1 is a repeated
 * list of items, and each item holds an integer ID and three strings (description, name and
 * remarks) as fields 1 to 4. Method accessors mirror the properties over shared fields.
 */
namespace FenbeNex
{
	[System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = @"Sound_SuperDragon")]
	public class Sound_SuperDragon : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoMember(1, Name = @"mSzDataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public System.Collections.Generic.List<Sound_SuperDragonItem> mSzDataList
		{
			// No setter is present, so deserialization appends each decoded item to this list
			// instead of replacing the list.
			get => _mSzDataList;
		}

		/// <summary>
		/// The list is allocated at construction and readonly, so it is never null, and a container
		/// with no items serializes to nothing for field 1.
		/// </summary>
		private readonly System.Collections.Generic.List<Sound_SuperDragonItem> _mSzDataList = new System.Collections.Generic.List<Sound_SuperDragonItem>();

		public System.Collections.Generic.List<Sound_SuperDragonItem> GetDataList() => _mSzDataList;

		/// <summary>
		/// protobuf-net keeps fields it does not recognise in this object so a round trip preserves
		/// them.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}

namespace FenbeNex
{
	[System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = @"Sound_SuperDragonItem")]
	public class Sound_SuperDragonItem : global::ProtoBuf.IExtensible
	{
		private int _mSoundID;
		/// <summary>
		/// Written as a varint when nonzero. An ID of 0 equals the default and is omitted, and
		/// reading data without field 1 leaves 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"mSoundID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int mSoundID
		{
			get => _mSoundID;
			set => _mSoundID = value;
		}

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
		/// <summary>
		/// Remarks start as string.Empty, so missing field 4 data yields "", and an empty value is
		/// not written.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"mRemarks", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string mRemarks
		{
			get => _mRemarks;
			set => _mRemarks = value;
		}

		/// <summary>
		/// Each method reads or writes the same backing field as its matching property.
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
		/// Supplies the lazily created unknown-field store to protobuf-net.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
