/*
 * Defines a protobuf-net message for one symbol record: an integer mSymbolID and four strings,
 * each an optional field under tags 1 to 5. Every string starts as string.Empty and the integer as
 * 0, so a field absent from the input keeps that value after reading. A value equal to its
 * DefaultValue is left off the wire when writing. Tags this class does not know are kept in
 * extensionObject and written back out, so a read-then-write pass keeps them.
 */
namespace FenbeNex
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Cashcove_SymbolItem")]
	public class Cashcove_SymbolItem : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// mSymbolID is written with TwosComplement, a plain varint, so an ID such as 5 takes one
		/// byte after its tag while a negative ID takes ten.
		/// </summary>
		private int _mSymbolID;
		
		private string _mShorthand = string.Empty;
		
		private string _mSymbols = string.Empty;
		
		private string _micon = string.Empty;
		
		private string _mIconSprite = string.Empty;

		private global::ProtoBuf.IExtension extensionObject;

		public Cashcove_SymbolItem()
		{
		}

		[global::ProtoBuf.ProtoMember(1, IsRequired=false, Name=@"mSymbolID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int mSymbolID
		{
			get { return this._mSymbolID; }
			set { this._mSymbolID = value; }
		}

		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name=@"mShorthand", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string mShorthand
		{
			get { return this._mShorthand; }
			set { this._mShorthand = value; }
		}

		[global::ProtoBuf.ProtoMember(3, IsRequired=false, Name=@"mSymbols", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string mSymbols
		{
			get { return this._mSymbols; }
			set { this._mSymbols = value; }
		}

		[global::ProtoBuf.ProtoMember(4, IsRequired=false, Name=@"micon", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string micon
		{
			get { return this._micon; }
			set { this._micon = value; }
		}

		[global::ProtoBuf.ProtoMember(5, IsRequired=false, Name=@"mIconSprite", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string mIconSprite
		{
			get { return this._mIconSprite; }
			set { this._mIconSprite = value; }
		}
		#region Implementation of IExtensible
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			// Passes protobuf-net the per-instance extension store by reference, so it is created
			// on first need only when createIfMissing is true and may otherwise come back null.
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		#endregion
	}
}
