/*
 * A protobuf-net container and item pair for SDDeluxe sounds. Field 1 of Sound_SDDeluxe repeats
 * Sound_SDDeluxeItem, and each item carries fields 1 to 4: ID, description, name and remarks. The
 * data list and the item fields can each be reached through a property or through plain methods
 * over the same storage.
 */
namespace FenbeNex
{
	[System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = @"Sound_SDDeluxe")]
	public class Sound_SDDeluxe : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoMember(1, Name = @"mSzDataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public System.Collections.Generic.List<Sound_SDDeluxeItem> mSzDataList
		{
			// With no setter, protobuf-net adds the decoded items to this instance instead of
			// assigning a new list.
			get => _mSzDataList;
		}

		/// <summary>
		/// This single list backs both mSzDataList and GetDataList, so it starts empty and is never
		/// null.
		/// </summary>
		private readonly System.Collections.Generic.List<Sound_SDDeluxeItem> _mSzDataList = new System.Collections.Generic.List<Sound_SDDeluxeItem>();

		public System.Collections.Generic.List<Sound_SDDeluxeItem> GetDataList() => _mSzDataList;

		private global::ProtoBuf.IExtension extensionObject;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}

namespace FenbeNex
{
	[System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = @"Sound_SDDeluxeItem")]
	public class Sound_SDDeluxeItem : global::ProtoBuf.IExtensible
	{
		private int _mSoundID;
		/// <summary>
		/// An ID of 0 matches DefaultValue and is not written, so it takes no bytes on the wire. A
		/// negative ID, such as -1, is encoded in ten bytes.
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
		/// <summary>
		/// With IsRequired false and a DefaultValue of "", an empty name is omitted on write, and
		/// the string.Empty initialiser restores it on read.
		/// </summary>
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
		/// These are plain method forms of the properties and act on the same fields.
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
		/// Unknown fields from the data are held in extensionObject, which is created lazily, so
		/// they are written back out unchanged.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
