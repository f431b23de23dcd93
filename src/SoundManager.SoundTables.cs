using System;
using UnityEngine;

public partial class SoundManager
{
	/// <summary>
	/// Maps every member name of the sound id enum T to the clip name its sound table row holds,
	/// for the _ByEnum calls.
	/// </summary>
	private void LoadSoundTable<T>(Func<T, string> getSoundName) where T : struct, Enum
	{
		foreach (T value in Enum.GetValues(typeof(T)))
		{
			enumDic[value.ToString()] = getSoundName(value);
		}
	}

	// The sound tables of game types 1 to 8, numbered as LocManager keeps them.
	private void LoadSoundTable1() { LoadSoundTable<DominoSoundId>(RenteZo<LocManager>.GetInstance().GetSoundName); }
	private void LoadSoundTable2() { LoadSoundTable<SevenPokerSoundId>(RenteZo<LocManager>.GetInstance().GetSoundName); }
	private void LoadSoundTable3() { LoadSoundTable<RouletteSoundId>(RenteZo<LocManager>.GetInstance().GetSoundName); }
	private void LoadSoundTable4() { LoadSoundTable<OglokSoundId>(RenteZo<LocManager>.GetInstance().GetSoundName); }
	private void LoadSoundTable5() { LoadSoundTable<SicboSoundId>(RenteZo<LocManager>.GetInstance().GetSoundName); }
	private void LoadSoundTable6() { LoadSoundTable<BanderDaDuSoundId>(RenteZo<LocManager>.GetInstance().GetSoundName); }
	private void LoadSoundTable7() { LoadSoundTable<BanderQSoundId>(RenteZo<LocManager>.GetInstance().GetSoundName); }
	private void LoadSoundTable8() { LoadSoundTable<BanderADuQSoundId>(RenteZo<LocManager>.GetInstance().GetSoundName); }

	/// <summary>
	/// The counterpart of RemoveSoundGroup: maps each member of _enumType to the clip name that
	/// the game's LocManagerBase provider gives for its value.
	/// </summary>
	internal void AddSoundGroup(GameDefine.GameEnum _type, Type _enumType)
	{
		Array values = Enum.GetValues(_enumType);
		for (int i = 0; i < values.Length; i++)
		{
			object value = values.GetValue(i);
			enumDic[value.ToString()] = RenteZo<LocManager>.GetInstance().GetSoundName(_type, Convert.ToInt32(value));
		}
	}

	/// <summary>
	/// True when the music setting (GameDefine.BGM_SETTING_KEY) is off.
	/// </summary>
	public bool IsBGMMute()
	{
		return PlayerPrefs.GetInt(GameDefine.BGM_SETTING_KEY, 0) != 0;
	}

	/// <summary>
	/// Saves the music setting and applies it to the playing music at once.
	/// </summary>
	public void SetBGMMute(bool mute)
	{
		PlayerPrefs.SetInt(GameDefine.BGM_SETTING_KEY, mute ? 1 : 0);
		Refresh_BGM_Mute();
	}
}
