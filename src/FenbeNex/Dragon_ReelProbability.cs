/*
 * Defines two protobuf-net messages: a per-reel row carrying a reel ID, three int symbol fields,
 * five float fields and a string, and a container whose only field is a repeated list of those
 * rows. Rows go onto the wire and come back in list order under the container's tag 1. Neither
 * type checks or relates its values, for example whether the floats sum to anything. Each keeps
 * tags it does not declare in an extension store, so a read-then-write passes them through.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace FenbeNex
{
	[global::System.Serializable, ProtoContract(Name = @"Dragon_ReelProbabilityItem")]
	public class Dragon_ReelProbabilityItem : IExtensible
	{
		private int _mReelID;

		/// <summary>
		/// Tag 1 is varint encoded. With DefaultValue 0, a zero reel ID is left off the wire and
		/// decodes back to 0, so zero and absent cannot be told apart.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name = @"mReelID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int mReelID
		{
			get { return _mReelID; }
			set { _mReelID = value; }
		}

		private int _mFakeSymbol0;

		/// <summary>
		/// Numbering resumes at 3 because tag 2 is mDES at the end of the class. The wire
		/// identifies members by tag and not by declaration position, so moving members is
		/// harmless, but changing a tag number breaks data already written.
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
		/// FixedSize writes each float as a fixed 4 bytes whatever its value. A value of exactly
		/// 0.0 matches the DefaultValue and is skipped on write, like the int fields.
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


		private float _mTwoSameSymbol;

		[ProtoMember(9, IsRequired = false, Name = @"mTwoSameSymbol", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[System.ComponentModel.DefaultValue(default(float))]
		public float mTwoSameSymbol
		{
			get { return _mTwoSameSymbol; }
			set { _mTwoSameSymbol = value; }
		}

		private float _mThreeSameSymbol;

		[ProtoMember(10, IsRequired = false, Name = @"mThreeSameSymbol", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[System.ComponentModel.DefaultValue(default(float))]
		public float mThreeSameSymbol
		{
			get { return _mThreeSameSymbol; }
			set { _mThreeSameSymbol = value; }
		}

		/// <summary>
		/// Starts as empty so a row without tag 2 reads back as "" rather than null. The matching
		/// DefaultValue("") also keeps empty descriptions off the wire.
		/// </summary>
		private string _mDES = string.Empty;

		[ProtoMember(2, IsRequired = false, Name = @"mDES", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue("")]
		public string mDES
		{
			get { return _mDES; }
			set { _mDES = value; }
		}

		private IExtension extensionObject;

		/// <summary>
		/// Holds fields whose tags this class does not declare. Passing createIfMissing true
		/// allocates the store on first need; false returns whatever is already there.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	[global::System.Serializable, ProtoContract(Name = @"Dragon_ReelProbability")]
	public class Dragon_ReelProbability : IExtensible
	{
		/// <summary>
		/// The list is readonly and has no setter, so protobuf-net adds decoded rows to this same
		/// instance. Deserialising into an existing object therefore appends to its rows instead of
		/// replacing them.
		/// </summary>
		private readonly List<Dragon_ReelProbabilityItem> _mSzDataList = new List<Dragon_ReelProbabilityItem>();

		[ProtoMember(1, Name = @"mSzDataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<Dragon_ReelProbabilityItem> mSzDataList
		{
			get { return _mSzDataList; }
		}

		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
