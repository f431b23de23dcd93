/*
 * Defines protobuf-net messages for a symbol pool: each row ties a reel ID and a symbol string to
 * ten int fields, five under main-reel names (tags 3 to 7) and five under free-reel names (tags 8
 * to 12). A container holds the rows as repeated tag 1 in wire order. Zero ints and empty strings
 * match their DefaultValue and are omitted on write, and they decode back to the same values.
 * Neither class validates counts or links the reel ID to any other table. Unknown tags are kept in
 * an extension store.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace FenbeNex
{
	[global::System.Serializable, ProtoContract(Name = @"Dragon_SymbolPoolItem")]
	public class Dragon_SymbolPoolItem : IExtensible
	{
		private int _mReelID;

		/// <summary>
		/// Varint encoded under tag 1. Because the default is 0, a row for reel 0 carries no
		/// reel-ID field on the wire at all.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name = @"mReelID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int mReelID
		{
			get { return _mReelID; }
			set { _mReelID = value; }
		}

		private string _mSymbol = string.Empty;

		/// <summary>
		/// The symbol is a string here, not an int ID. It starts as "" so an absent tag 2 never
		/// yields null, and an empty value is not written.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name = @"mSymbol", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue("")]
		public string mSymbol
		{
			get { return _mSymbol; }
			set { _mSymbol = value; }
		}

		private int _mMainReel1;

		/// <summary>
		/// TwosComplement stores the value as a plain varint, for example 5 takes one byte and 300
		/// takes two. A negative count is sign-extended to ten bytes.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name = @"mMainReel1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int mMainReel1
		{
			get { return _mMainReel1; }
			set { _mMainReel1 = value; }
		}

		private int _mMainReel2;

		[ProtoMember(4, IsRequired = false, Name = @"mMainReel2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int mMainReel2
		{
			get { return _mMainReel2; }
			set { _mMainReel2 = value; }
		}

		private int _mMainReel3;

		[ProtoMember(5, IsRequired = false, Name = @"mMainReel3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int mMainReel3
		{
			get { return _mMainReel3; }
			set { _mMainReel3 = value; }
		}

		private int _mMainReel4;

		[ProtoMember(6, IsRequired = false, Name = @"mMainReel4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int mMainReel4
		{
			get { return _mMainReel4; }
			set { _mMainReel4 = value; }
		}

		private int _mMainReel5;

		[ProtoMember(7, IsRequired = false, Name = @"mMainReel5", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int mMainReel5
		{
			get { return _mMainReel5; }
			set { _mMainReel5 = value; }
		}

		private int _mFreeReel1;

		/// <summary>
		/// The free-reel fields take tags 8 to 12 right after the main-reel tags 3 to 7. Shifting
		/// either block would make stored data decode into the wrong fields.
		/// </summary>
		[ProtoMember(8, IsRequired = false, Name = @"mFreeReel1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int mFreeReel1
		{
			get { return _mFreeReel1; }
			set { _mFreeReel1 = value; }
		}

		private int _mFreeReel2;

		[ProtoMember(9, IsRequired = false, Name = @"mFreeReel2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int mFreeReel2
		{
			get { return _mFreeReel2; }
			set { _mFreeReel2 = value; }
		}

		private int _mFreeReel3;

		[ProtoMember(10, IsRequired = false, Name = @"mFreeReel3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int mFreeReel3
		{
			get { return _mFreeReel3; }
			set { _mFreeReel3 = value; }
		}

		private int _mFreeReel4;

		[ProtoMember(11, IsRequired = false, Name = @"mFreeReel4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int mFreeReel4
		{
			get { return _mFreeReel4; }
			set { _mFreeReel4 = value; }
		}

		private int _mFreeReel5;

		[ProtoMember(12, IsRequired = false, Name = @"mFreeReel5", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int mFreeReel5
		{
			get { return _mFreeReel5; }
			set { _mFreeReel5 = value; }
		}

		private IExtension extensionObject;

		/// <summary>
		/// Returns the extension store, creating it only when createIfMissing is true. Fields read
		/// under tags this class lacks are kept there and written back out on serialise.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	[global::System.Serializable, ProtoContract(Name = @"Dragon_SymbolPool")]
	public class Dragon_SymbolPool : IExtensible
	{
		/// <summary>
		/// Because this is readonly with no setter, protobuf-net appends into the existing
		/// instance. Reusing a container for a second decode therefore keeps the earlier rows ahead
		/// of the new ones.
		/// </summary>
		private readonly List<Dragon_SymbolPoolItem> _mSzDataList = new List<Dragon_SymbolPoolItem>();

		[ProtoMember(1, Name = @"mSzDataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<Dragon_SymbolPoolItem> mSzDataList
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
