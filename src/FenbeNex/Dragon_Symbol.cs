/*
 * Defines protobuf-net messages for a symbol table: each row holds an int ID and ten string fields
 * under tags 1 to 11 in declaration order, and a container gathers the rows under repeated tag 1.
 * Every string starts as empty, and DefaultValue("") keeps empty strings off the wire, so an unset
 * field and an empty one decode the same. Unrecognised tags go into each object's extension store
 * and survive a read and rewrite. Nothing here looks rows up by ID or checks that IDs are unique;
 * rows stay in wire order.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace FenbeNex
{
	[global::System.Serializable, ProtoContract(Name = @"Dragon_SymbolItem")]
	public class Dragon_SymbolItem : IExtensible
	{
		private int _mSymbolID;

		/// <summary>
		/// The ID is varint encoded, so small non-negative values take one or two bytes, while a
		/// negative one takes ten. A zero ID is not written and reads back as 0.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name = @"mSymbolID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int mSymbolID
		{
			get { return _mSymbolID; }
			set { _mSymbolID = value; }
		}

		/// <summary>
		/// Initialised to empty, not null, so callers reading a row that lacked tag 2 get "". The
		/// same applies to every string member below.
		/// </summary>
		private string _mShorthand = string.Empty;

		[ProtoMember(2, IsRequired = false, Name = @"mShorthand", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue("")]
		public string mShorthand
		{
			get { return _mShorthand; }
			set { _mShorthand = value; }
		}

		private string _mSymbols = string.Empty;

		[ProtoMember(3, IsRequired = false, Name = @"mSymbols", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue("")]
		public string mSymbols
		{
			get { return _mSymbols; }
			set { _mSymbols = value; }
		}

		private string _micon = string.Empty;

		[ProtoMember(4, IsRequired = false, Name = @"micon", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue("")]
		public string micon
		{
			get { return _micon; }
			set { _micon = value; }
		}

		private string _mIconSprite = string.Empty;

		[ProtoMember(5, IsRequired = false, Name = @"mIconSprite", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue("")]
		public string mIconSprite
		{
			get { return _mIconSprite; }
			set { _mIconSprite = value; }
		}

		private string _mIconJackpot = string.Empty;

		[ProtoMember(6, IsRequired = false, Name = @"mIconJackpot", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue("")]
		public string mIconJackpot
		{
			get { return _mIconJackpot; }
			set { _mIconJackpot = value; }
		}

		/// <summary>
		/// Tags 7 to 11 continue the sequence for the remaining string fields. Any new member needs
		/// an unused tag above 11 so existing encoded data keeps its meaning.
		/// </summary>
		private string _mDragonWhite = string.Empty;

		[ProtoMember(7, IsRequired = false, Name = @"mDragonWhite", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue("")]
		public string mDragonWhite
		{
			get { return _mDragonWhite; }
			set { _mDragonWhite = value; }
		}

		private string _mDragonRed = string.Empty;

		[ProtoMember(8, IsRequired = false, Name = @"mDragonRed", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue("")]
		public string mDragonRed
		{
			get { return _mDragonRed; }
			set { _mDragonRed = value; }
		}

		private string _mDragonBlack = string.Empty;

		[ProtoMember(9, IsRequired = false, Name = @"mDragonBlack", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue("")]
		public string mDragonBlack
		{
			get { return _mDragonBlack; }
			set { _mDragonBlack = value; }
		}

		private string _mDragonBlue = string.Empty;

		[ProtoMember(10, IsRequired = false, Name = @"mDragonBlue", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue("")]
		public string mDragonBlue
		{
			get { return _mDragonBlue; }
			set { _mDragonBlue = value; }
		}

		private string _mDragonYellow = string.Empty;

		[ProtoMember(11, IsRequired = false, Name = @"mDragonYellow", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue("")]
		public string mDragonYellow
		{
			get { return _mDragonYellow; }
			set { _mDragonYellow = value; }
		}

		private IExtension extensionObject;

		/// <summary>
		/// When createIfMissing is true, the shared helper lazily creates the store in
		/// extensionObject. protobuf-net uses it to park unknown fields it meets while reading.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	[global::System.Serializable, ProtoContract(Name = @"Dragon_Symbol")]
	public class Dragon_Symbol : IExtensible
	{
		/// <summary>
		/// Readonly with a getter only: protobuf-net fills this instance, so the list is never
		/// null. An empty list writes nothing, and decoding into a populated object appends rows
		/// after the existing ones.
		/// </summary>
		private readonly List<Dragon_SymbolItem> _mSzDataList = new List<Dragon_SymbolItem>();

		[ProtoMember(1, Name = @"mSzDataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<Dragon_SymbolItem> mSzDataList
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
