using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Holds the static setting tables (the FenbeNex protobuf tables under Resources/Tables). A table
/// is read with LoadStaticSettingData and its rows fetched with GetStaticSettingDatas for the same
/// row type; loading a table again replaces the rows kept for that row type.
/// </summary>
public class GameRes : RenteZo<GameRes>
{
	private const string TABLE_PATH = "Tables/";

	private Dictionary<Type, IList> mTableMap = new Dictionary<Type, IList>();

	/// <summary>
	/// Drops every loaded table, so the next lookups read the data files again.
	/// </summary>
	public static void Init()
	{
		GetInstance().mTableMap.Clear();
	}

	/// <summary>
	/// Reads Resources/Tables/name as the protobuf table T and keeps its rows (the table's
	/// mSzDataList) under the row type I. A missing file leaves an empty row list. Every caller
	/// passes false for both flags: tables come from Resources only.
	/// </summary>
	public void LoadStaticSettingData<T, I>(string name, bool fromBundle = false, bool isAsync = false)
	{
		List<I> rows = new List<I>();
		TextAsset asset = Resources.Load<TextAsset>(TABLE_PATH + name);
		if (asset != null)
		{
			using (MemoryStream stream = new MemoryStream(asset.bytes))
			{
				T table = ProtoBuf.Serializer.Deserialize<T>(stream);
				rows = (List<I>)typeof(T).GetProperty("mSzDataList").GetValue(table);
			}
		}
		else
		{
			Debug.LogError("table : " + name + " is not exist !!!");
		}
		mTableMap[typeof(I)] = rows;
	}

	/// <summary>
	/// The rows last loaded for I, or an empty list when no table of I was loaded.
	/// </summary>
	public List<I> GetStaticSettingDatas<I>()
	{
		IList rows;
		if (mTableMap.TryGetValue(typeof(I), out rows))
		{
			return (List<I>)rows;
		}
		return new List<I>();
	}
}
