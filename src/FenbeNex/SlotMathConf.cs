/*
 * Defines two protobuf-net tables of numeric settings, each a wrapper holding a readonly list of
 * rows: CashCove_ReelProbability with CashCove_ReelProbabilityItem rows, and CashCove_SymbolPool
 * with CashCove_SymbolPoolItem rows. Rows carry an integer mReelID and one string, followed by
 * integer fields in varint form or float fields in fixed four-byte form. Reading a message appends
 * rows to mSzDataList in wire order. Neither wrapper indexes, sorts or validates its rows, so the
 * floats are not checked against any total and mReelID may repeat. Zero values and empty strings
 * are omitted on write and come back as 0 or string.Empty.
 */
namespace FenbeNex
{
	/// <summary>
	/// The class stores the numbers as given. Pairing mFakeSymbolN with mProbabilityN by matching
	/// suffix exists only in the names, since nothing here relates them.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CashCove_ReelProbabilityItem")]
	public class CashCove_ReelProbabilityItem : global::ProtoBuf.IExtensible
	{
		private int _mReelID;
		
		private string _mDES = string.Empty;
		
		/// <summary>
		/// The three mFakeSymbol fields use TwosComplement varints, so a value such as 7 costs one
		/// byte after its tag while -1 costs ten.
		/// </summary>
		private int _mFakeSymbol0;
		
		private int _mFakeSymbol1;
		
		private int _mFakeSymbol2;
		
		/// <summary>
		/// FixedSize stores each float as its raw four IEEE 754 bytes. A value of 0.25f therefore
		/// writes a tag byte plus four data bytes whatever its magnitude, and reads back bit for
		/// bit with no rounding.
		/// </summary>
		private float _mProbability0;
		
		private float _mProbability1;
		
		private float _mProbability2;
		
		/// <summary>
		/// mTwoSameSymbol, mThreeSameSymbol and mFourSameSymbol are plain floats with no range
		/// check. Because 0 is the DefaultValue and is not written, a row whose three fields are
		/// all 0 serializes with only its other fields.
		/// </summary>
		private float _mTwoSameSymbol;
		
		private float _mThreeSameSymbol;
		
		private float _mFourSameSymbol;

		private global::ProtoBuf.IExtension extensionObject;

		public CashCove_ReelProbabilityItem()
		{
		}

		[global::ProtoBuf.ProtoMember(1, IsRequired=false, Name=@"mReelID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int mReelID
		{
			get { return this._mReelID; }
			set { this._mReelID = value; }
		}

		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name=@"mDES", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string mDES
		{
			get { return this._mDES; }
			set { this._mDES = value; }
		}

		[global::ProtoBuf.ProtoMember(3, IsRequired=false, Name=@"mFakeSymbol0", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int mFakeSymbol0
		{
			get { return this._mFakeSymbol0; }
			set { this._mFakeSymbol0 = value; }
		}

		[global::ProtoBuf.ProtoMember(4, IsRequired=false, Name=@"mFakeSymbol1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int mFakeSymbol1
		{
			get { return this._mFakeSymbol1; }
			set { this._mFakeSymbol1 = value; }
		}

		[global::ProtoBuf.ProtoMember(5, IsRequired=false, Name=@"mFakeSymbol2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int mFakeSymbol2
		{
			get { return this._mFakeSymbol2; }
			set { this._mFakeSymbol2 = value; }
		}

		/// <summary>
		/// With a default of 0f, a probability of exactly 0 produces no bytes and is restored from
		/// the field initializer on read.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired=false, Name=@"mProbability0", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValueAttribute(default(float))]
		public float mProbability0
		{
			get { return this._mProbability0; }
			set { this._mProbability0 = value; }
		}

		[global::ProtoBuf.ProtoMember(7, IsRequired=false, Name=@"mProbability1", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValueAttribute(default(float))]
		public float mProbability1
		{
			get { return this._mProbability1; }
			set { this._mProbability1 = value; }
		}

		[global::ProtoBuf.ProtoMember(8, IsRequired=false, Name=@"mProbability2", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValueAttribute(default(float))]
		public float mProbability2
		{
			get { return this._mProbability2; }
			set { this._mProbability2 = value; }
		}

		[global::ProtoBuf.ProtoMember(9, IsRequired=false, Name=@"mTwoSameSymbol", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValueAttribute(default(float))]
		public float mTwoSameSymbol
		{
			get { return this._mTwoSameSymbol; }
			set { this._mTwoSameSymbol = value; }
		}

		[global::ProtoBuf.ProtoMember(10, IsRequired=false, Name=@"mThreeSameSymbol", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValueAttribute(default(float))]
		public float mThreeSameSymbol
		{
			get { return this._mThreeSameSymbol; }
			set { this._mThreeSameSymbol = value; }
		}

		[global::ProtoBuf.ProtoMember(11, IsRequired=false, Name=@"mFourSameSymbol", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValueAttribute(default(float))]
		public float mFourSameSymbol
		{
			get { return this._mFourSameSymbol; }
			set { this._mFourSameSymbol = value; }
		}
		#region Implementation of IExtensible
		/// <summary>
		/// Each probability row has its own store for unrecognised tags, kept apart from the one on
		/// the CashCove_ReelProbability wrapper.
		/// </summary>
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		#endregion
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CashCove_ReelProbability")]
	public class CashCove_ReelProbability : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// The list is created once and exposed without a setter, so the serializer fills this same
		/// list. Reading into a non-empty instance appends instead of replacing.
		/// </summary>
		private readonly global::System.Collections.Generic.List<CashCove_ReelProbabilityItem> _mSzDataList = new global::System.Collections.Generic.List<CashCove_ReelProbabilityItem>();

		private global::ProtoBuf.IExtension extensionObject;

		public CashCove_ReelProbability()
		{
		}

		/// <summary>
		/// As a repeated message field, each row is written as its own length-prefixed tag-1 entry,
		/// so an empty list adds no bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"mSzDataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<CashCove_ReelProbabilityItem> mSzDataList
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

	/// <summary>
	/// A symbol-pool row holds a string mSymbol plus ten integers: mMainReel1 to mMainReel5 under
	/// tags 3 to 7 and mFreeReel1 to mFreeReel5 under tags 8 to 12. The two groups of five are
	/// separate properties rather than an array, so code that walks them must name each one.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CashCove_SymbolPoolItem")]
	public class CashCove_SymbolPoolItem : global::ProtoBuf.IExtensible
	{
		private int _mReelID;
		
		private string _mSymbol = string.Empty;
		
		/// <summary>
		/// Each reel value is a varint. For example, mMainReel1 = 300 encodes as two bytes after
		/// its tag, and a value of 0 is omitted entirely and reads back as 0.
		/// </summary>
		private int _mMainReel1;
		
		private int _mMainReel2;
		
		private int _mMainReel3;
		
		private int _mMainReel4;
		
		private int _mMainReel5;
		
		/// <summary>
		/// Free-reel tags continue the numbering after the main ones. Existing data records values
		/// by tag number, not by property order, so a new field needs a fresh tag above 12 rather
		/// than a shift of these.
		/// </summary>
		private int _mFreeReel1;
		
		private int _mFreeReel2;
		
		private int _mFreeReel3;
		
		private int _mFreeReel4;
		
		private int _mFreeReel5;

		private global::ProtoBuf.IExtension extensionObject;

		public CashCove_SymbolPoolItem()
		{
		}

		/// <summary>
		/// mReelID uses tag 1 as in the probability rows, but the two tables are separate messages
		/// and nothing here links a pool row to a probability row.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired=false, Name=@"mReelID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int mReelID
		{
			get { return this._mReelID; }
			set { this._mReelID = value; }
		}

		/// <summary>
		/// mSymbol is held as free text; nothing here checks it against the symbol records or any
		/// other table.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name=@"mSymbol", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string mSymbol
		{
			get { return this._mSymbol; }
			set { this._mSymbol = value; }
		}

		[global::ProtoBuf.ProtoMember(3, IsRequired=false, Name=@"mMainReel1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int mMainReel1
		{
			get { return this._mMainReel1; }
			set { this._mMainReel1 = value; }
		}

		[global::ProtoBuf.ProtoMember(4, IsRequired=false, Name=@"mMainReel2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int mMainReel2
		{
			get { return this._mMainReel2; }
			set { this._mMainReel2 = value; }
		}

		[global::ProtoBuf.ProtoMember(5, IsRequired=false, Name=@"mMainReel3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int mMainReel3
		{
			get { return this._mMainReel3; }
			set { this._mMainReel3 = value; }
		}

		[global::ProtoBuf.ProtoMember(6, IsRequired=false, Name=@"mMainReel4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int mMainReel4
		{
			get { return this._mMainReel4; }
			set { this._mMainReel4 = value; }
		}

		[global::ProtoBuf.ProtoMember(7, IsRequired=false, Name=@"mMainReel5", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int mMainReel5
		{
			get { return this._mMainReel5; }
			set { this._mMainReel5 = value; }
		}

		[global::ProtoBuf.ProtoMember(8, IsRequired=false, Name=@"mFreeReel1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int mFreeReel1
		{
			get { return this._mFreeReel1; }
			set { this._mFreeReel1 = value; }
		}

		[global::ProtoBuf.ProtoMember(9, IsRequired=false, Name=@"mFreeReel2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int mFreeReel2
		{
			get { return this._mFreeReel2; }
			set { this._mFreeReel2 = value; }
		}

		[global::ProtoBuf.ProtoMember(10, IsRequired=false, Name=@"mFreeReel3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int mFreeReel3
		{
			get { return this._mFreeReel3; }
			set { this._mFreeReel3 = value; }
		}

		[global::ProtoBuf.ProtoMember(11, IsRequired=false, Name=@"mFreeReel4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int mFreeReel4
		{
			get { return this._mFreeReel4; }
			set { this._mFreeReel4 = value; }
		}

		[global::ProtoBuf.ProtoMember(12, IsRequired=false, Name=@"mFreeReel5", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int mFreeReel5
		{
			get { return this._mFreeReel5; }
			set { this._mFreeReel5 = value; }
		}
		#region Implementation of IExtensible
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		#endregion
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CashCove_SymbolPool")]
	public class CashCove_SymbolPool : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// This follows the same readonly-list pattern as the reel-probability wrapper: the
		/// getter-only mSzDataList is filled in place by protobuf-net, so repeated reads accumulate
		/// rows.
		/// </summary>
		private readonly global::System.Collections.Generic.List<CashCove_SymbolPoolItem> _mSzDataList = new global::System.Collections.Generic.List<CashCove_SymbolPoolItem>();

		private global::ProtoBuf.IExtension extensionObject;

		public CashCove_SymbolPool()
		{
		}

		[global::ProtoBuf.ProtoMember(1, Name=@"mSzDataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<CashCove_SymbolPoolItem> mSzDataList
		{
			get { return this._mSzDataList; }
		}
		#region Implementation of IExtensible
		/// <summary>
		/// Returns this wrapper's own unknown-field store; unknown fields inside individual rows
		/// live in each row's store instead.
		/// </summary>
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		#endregion
	}
}
