/*
 * Holds a list of sound records as protobuf-net messages. The container's field 1 is a repeated
 * list of items, and each item has an integer sound ID plus description, name and remarks strings.
 * mSzDataList and GetDataList return the same list instance.
 */
namespace FenbeNex
{
	[System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = @"Sound_OGLOK")]
	public class Sound_OGLOK : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoMember(1, Name = @"mSzDataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public System.Collections.Generic.List<Sound_OGLOKItem> mSzDataList
		{
			// There is no setter, so protobuf-net fills this list in place during deserialization
			// instead of replacing it.
			get => _mSzDataList;
		}

		/// <summary>
		/// The list is created once and never reassigned, so edits made through either accessor are
		/// seen by both.
		/// </summary>
		private readonly System.Collections.Generic.List<Sound_OGLOKItem> _mSzDataList = new System.Collections.Generic.List<Sound_OGLOKItem>();

		public System.Collections.Generic.List<Sound_OGLOKItem> GetDataList() => _mSzDataList;

		private global::ProtoBuf.IExtension extensionObject;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}

namespace FenbeNex
{
	[System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = @"Sound_OGLOKItem")]
	public class Sound_OGLOKItem : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// This is written as field 1 in varint form. Because IsRequired is false and the default
		/// is 0, an ID of 0 is left out of the output, and a negative ID takes ten bytes.
		/// </summary>
		private int _mSoundID;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"mSoundID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int mSoundID
		{
			get => _mSoundID;
			set => _mSoundID = value;
		}

		/// <summary>
		/// Starting at string.Empty means an item read from data that lacks field 2 reports an
		/// empty string, which matches the DefaultValue.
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
		/// These methods read and write the same backing fields as the properties, so both routes
		/// always agree.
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
		/// Fields with unknown numbers are kept in extensionObject, which is created only when
		/// createIfMissing asks for it, so they survive a read-then-write round trip.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
