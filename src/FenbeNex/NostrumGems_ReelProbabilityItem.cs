/*
 * Defines a single protobuf-net row message with a reel ID, three int symbol fields, three
 * fixed-size floats and a string description. Values equal to their DefaultValue are omitted when
 * written, and unknown tags are kept in an extension store.
 */
using System.ComponentModel;
using ProtoBuf;

namespace FenbeNex
{
	[global::System.Serializable, ProtoContract(Name = @"NostrumGems_ReelProbabilityItem")]
	public class NostrumGems_ReelProbabilityItem : IExtensible
	{
		private int _mReelID;

		[ProtoMember(1, IsRequired = false, Name = @"mReelID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int mReelID
		{
			get { return _mReelID; }
			set { _mReelID = value; }
		}

		private int _mFakeSymbol0;

		/// <summary>
		/// Tags start at 3 because tag 2 is mDES further down. Wire position follows tag numbers,
		/// not member order.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name = @"mFakeSymbol0", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int mFakeSymbol0
		{
			get { return _mFakeSymbol0; }
			set { _mFakeSymbol0 = value; }
		}

		private int _mFakeSymbol1;

		[ProtoMember(4, IsRequired = false, Name = @"mFakeSymbol1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int mFakeSymbol1
		{
			get { return _mFakeSymbol1; }
			set { _mFakeSymbol1 = value; }
		}

		private int _mFakeSymbol2;

		[ProtoMember(5, IsRequired = false, Name = @"mFakeSymbol2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int mFakeSymbol2
		{
			get { return _mFakeSymbol2; }
			set { _mFakeSymbol2 = value; }
		}

		private float _mProbability0;

		/// <summary>
		/// FixedSize encodes each float in 4 bytes. A value of exactly 0.0 is left off the wire and
		/// decodes back as 0.0.
		/// </summary>
		[ProtoMember(6, IsRequired = false, Name = @"mProbability0", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[System.ComponentModel.DefaultValue(default(float))]
		public float mProbability0
		{
			get { return _mProbability0; }
			set { _mProbability0 = value; }
		}

		private float _mProbability1;

		[ProtoMember(7, IsRequired = false, Name = @"mProbability1", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[System.ComponentModel.DefaultValue(default(float))]
		public float mProbability1
		{
			get { return _mProbability1; }
			set { _mProbability1 = value; }
		}

		private float _mProbability2;

		[ProtoMember(8, IsRequired = false, Name = @"mProbability2", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[System.ComponentModel.DefaultValue(default(float))]
		public float mProbability2
		{
			get { return _mProbability2; }
			set { _mProbability2 = value; }
		}

		private string _mDES = string.Empty;

		/// <summary>
		/// Starts as empty so a missing tag 2 reads back as "" instead of null. An empty
		/// description is not serialised.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name = @"mDES", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue("")]
		public string mDES
		{
			get { return _mDES; }
			set { _mDES = value; }
		}

		private IExtension extensionObject;

		/// <summary>
		/// Creates the extension store on demand when createIfMissing is true. Fields from tags not
		/// declared here pass through a decode and re-encode unchanged.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
