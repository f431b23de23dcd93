/*
 * Singleton sound player that loads clips from the Resources folder "AudioClip" into clipDic,
 * keyed by clip name, and plays them through AudioSources found on this object and its parents.
 * Slot 0 carries looping background music; slots 1 and 2 carry effects, and slot 2 is used
 * whenever slot 1 is busy. Enum-based methods turn an enum value's name into a clip name through
 * enumDic. Init empties enumDic and the table loaders refill it, so tables must be loaded after
 * Init. Mute state is read from PlayerPrefs on each call, where 0 means sound on.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class SoundManager : RenteZo<SoundManager> {
	/// <summary>
	/// Maps an enum value's ToString name to a clip name in clipDic. The key ignores the enum type,
	/// so equal value names from different enums share one entry.
	/// </summary>
	private Dictionary<string, string> enumDic;
	private Dictionary<string, AudioClip> clipDic;
	/// <summary>
	/// Index 0 is music, and 1 and 2 are effects; with fewer than three sources, effect calls throw
	/// IndexOutOfRangeException.
	/// </summary>
	private AudioSource[] sources;
	/// <summary>
	/// Stays -1 until the first music request. It then becomes 0 if LoginManager supplied scene
	/// music at that moment, and 1 if it did not.
	/// </summary>
	private int eventBgmState = -1;
	/// <summary>
	/// Static count of looping effects started by Play_SE_second or PlayLoopingSE and not yet
	/// counted down; it is shared by every instance.
	/// </summary>
	private static int effectSootherCnt = 0;

	private void OnDestroy()
	{
	}

	private void OnRelease()
	{
	}

	/// <summary>
	/// Rebuilds both dictionaries, so calling it again discards every enum mapping until the table
	/// loaders run. Initialize does the same.
	/// </summary>
	public void Init()
	{
		enumDic = new Dictionary<string, string>();

		clipDic = new Dictionary<string, AudioClip>();

		AudioClip[] aclist = Resources.LoadAll<AudioClip>("AudioClip");
		for (int n = 0; n < aclist.Length; n++)
		{
			try
			{
				// Dictionary.Add throws on a repeated clip name. The catch logs it and keeps
				// whichever clip came first in the loaded array, so two clips in different
				// subfolders with one name cannot both be reached.
				clipDic.Add(aclist[n].name, aclist[n]);
			}
			catch (Exception e)
			{
				Debug.Log(e);
			}

		}

		// Sources are captured once; AudioSources added later are not seen until Init runs again.
		sources = transform.GetComponentsInParent<AudioSource>();
	}

	public void Initialize()
	{
		enumDic = new Dictionary<string, string>();

		clipDic = new Dictionary<string, AudioClip>();

		AudioClip[] aclist = Resources.LoadAll<AudioClip>("AudioClip");
		for (int n = 0; n < aclist.Length; n++)
		{
			try
			{
				clipDic.Add(aclist[n].name, aclist[n]);
			}
			catch (Exception e)
			{
				Debug.Log(e);
			}
		}

		sources = transform.GetComponentsInParent<AudioSource>();
	}

	/// <summary>
	/// Runs the eight table loaders in this order. Because they fill enumDic, this call must follow
	/// Init, which empties it. ReloadSoundTables makes the same calls.
	/// </summary>
	public void LoadSoundTables()
	{
		LoadSoundTable1();
		LoadSoundTable2();
		LoadSoundTable3();
		LoadSoundTable4();
		LoadSoundTable5();
		LoadSoundTable6();
		LoadSoundTable7();
		LoadSoundTable8();
	}

	public void ReloadSoundTables()
	{
		LoadSoundTable1();
		LoadSoundTable2();
		LoadSoundTable3();
		LoadSoundTable4();
		LoadSoundTable5();
		LoadSoundTable6();
		LoadSoundTable7();
		LoadSoundTable8();
	}

	/// <summary>
	/// For every value of _enumType that is mapped, removes both the enum entry and its clip.
	/// Another enum name still mapped to the same clip keeps its entry, but playing it then logs
	/// that the clip does not exist. A null or non-enum type throws inside Enum.GetValues, and the
	/// exception is caught and logged. UnloadSoundGroup takes the same steps.
	/// </summary>
	internal void RemoveSoundGroup(GameDefine.GameEnum _type, Type _enumType)
	{
		try
		{
			Array values = Enum.GetValues(_enumType);
			for (int i = 0; i < values.Length; i++)
			{
				string key = values.GetValue(i).ToString();
				if (enumDic.ContainsKey(key))
				{
					string clipName = enumDic[key];
					if (clipDic.ContainsKey(clipName))
					{
						clipDic.Remove(clipName);
					}
					enumDic.Remove(key);
				}
			}
		}
		catch (Exception e)
		{
			Debug.LogError(e.Message);
		}
	}

	internal void UnloadSoundGroup(GameDefine.GameEnum _type, Type _enumType)
	{
		try
		{
			Array values = Enum.GetValues(_enumType);
			for (int i = 0; i < values.Length; i++)
			{
				string key = values.GetValue(i).ToString();
				if (enumDic.ContainsKey(key))
				{
					string clipName = enumDic[key];
					if (clipDic.ContainsKey(clipName))
					{
						clipDic.Remove(clipName);
					}
					enumDic.Remove(key);
				}
			}
		}
		catch (Exception e)
		{
			Debug.LogError(e.Message);
		}
	}

	/// <summary>
	/// Linear search of the GameManager list using String.CompareTo, a culture-sensitive comparison
	/// where 0 means equal; a null list gives false. HasListedSound does the same.
	/// </summary>
	private bool IsListedSound(string _soundName)
	{
		string[] names = RenteZo<GameManager>.GetInstance().GetSoundNameList();
		bool found = false;
		if (names != null)
		{
			for (int i = 0; i < names.Length; i++)
			{
				if (names[i].CompareTo(_soundName) == 0)
				{
					found = true;
					break;
				}
			}
		}
		return found;
	}

	private bool HasListedSound(string _soundName)
	{
		string[] names = RenteZo<GameManager>.GetInstance().GetSoundNameList();
		bool found = false;
		if (names != null)
		{
			for (int i = 0; i < names.Length; i++)
			{
				if (names[i].CompareTo(_soundName) == 0)
				{
					found = true;
					break;
				}
			}
		}
		return found;
	}

	/// <summary>
	/// Enum values with no mapping are ignored without a log, unlike the string methods, which log
	/// missing clips.
	/// </summary>
	internal void Play_BGM_ByEnum<T>(T clipID, bool _skipEventBgm = false)
	{
		string temp = clipID.ToString();
		if (enumDic.ContainsKey(temp))
		{
			Play_BGM(enumDic[temp], _skipEventBgm);
		}
	}

	public void Play_SE_ByEnum<T>(T clipID)
	{
		string temp = clipID.ToString();
		if (enumDic.ContainsKey(temp))
		{
			Play_SE(enumDic[temp]);
		}
	}

	public void Play_SE_second_ByEnum<T>(T clipID)
	{
		string temp = clipID.ToString();
		if (enumDic.ContainsKey(temp))
		{
			Play_SE_second(enumDic[temp]);
		}
	}

	public void backgroundSoundPlay_ByEnum<T>(T clipID)
	{
		string temp = clipID.ToString();
		if (enumDic.ContainsKey(temp))
		{
			backgroundSoundPlay(enumDic[temp]);
		}
	}

	public void Play_BGM(string _soundName, bool _skipEventBgm = false)
	{
		AudioClip eventClip = null;
		// Outside the Windows editor, scene music is probed only on the first call. If
		// LoginManager has none then, the state becomes 1 and later scene music is never picked
		// up. In the Windows editor it is queried on every call.
		if (eventBgmState == -1)
		{
			eventBgmState = 1;
			if (RenteZo<LoginManager>.GetInstance().GetSceneBackMusic() != null)
			{
				eventBgmState = 0;
			}
		}
		if (eventBgmState == 0 || Application.platform == RuntimePlatform.WindowsEditor)
		{
			// _skipEventBgm forces the named clip even when scene music exists.
			eventClip = _skipEventBgm ? null : RenteZo<LoginManager>.GetInstance().GetSceneBackMusic();
		}
		int musicSwitch = PlayerPrefs.GetInt(GameDefine.BGM_SETTING_KEY, 0);
		if (eventClip != null)
		{
			sources[0].clip = eventClip;
			sources[0].loop = true;
			// Any nonzero setting mutes, but the clip still starts, so Refresh_BGM_Mute can make
			// it audible later without restarting it.
			sources[0].mute = musicSwitch == 0 ? false : true;
			sources[0].Play();
		}
		else
		{
			// Returns quietly when Init has not run; the scene-music branch above does not need
			// clipDic.
			if (clipDic == null)
			{
				return;
			}
			if (clipDic.ContainsKey(_soundName))
			{
				sources[0].clip = clipDic[_soundName];
				sources[0].loop = true;
				sources[0].mute = musicSwitch == 0 ? false : true;
				sources[0].Play();
			}
			else
			{
				Debug.LogError("bgName : " + _soundName + " is not exist !!!");
			}
		}
	}

	/// <summary>
	/// Same steps as Play_BGM.
	/// </summary>
	public void PlayBackgroundMusic(string _soundName, bool _skipEventBgm = false)
	{
		AudioClip eventClip = null;
		if (eventBgmState == -1)
		{
			eventBgmState = 1;
			if (RenteZo<LoginManager>.GetInstance().GetSceneBackMusic() != null)
			{
				eventBgmState = 0;
			}
		}
		if (eventBgmState == 0 || Application.platform == RuntimePlatform.WindowsEditor)
		{
			eventClip = _skipEventBgm ? null : RenteZo<LoginManager>.GetInstance().GetSceneBackMusic();
		}
		int musicSwitch = PlayerPrefs.GetInt(GameDefine.BGM_SETTING_KEY, 0);
		if (eventClip != null)
		{
			sources[0].clip = eventClip;
			sources[0].loop = true;
			sources[0].mute = musicSwitch == 0 ? false : true;
			sources[0].Play();
		}
		else
		{
			if (clipDic == null)
			{
				return;
			}
			if (clipDic.ContainsKey(_soundName))
			{
				sources[0].clip = clipDic[_soundName];
				sources[0].loop = true;
				sources[0].mute = musicSwitch == 0 ? false : true;
				sources[0].Play();
			}
			else
			{
				Debug.LogError("bgName : " + _soundName + " is not exist !!!");
			}
		}
	}

	/// <summary>
	/// Plays nothing while the effect setting is nonzero. If slot 1 is busy the clip goes to slot
	/// 2, cutting off whatever slot 2 was playing. For example, three quick effects land on slot 1,
	/// then slot 2, and the third replaces the second on slot 2.
	/// </summary>
	public void Play_SE(string _soundName)
	{
		int soundSwitch = PlayerPrefs.GetInt(GameDefine.SE_SETTING_KEY, 0);
		if (soundSwitch == 0)
		{
			if (clipDic.ContainsKey(_soundName))
			{
				if(!sources[1].isPlaying)
				{
					sources[1].clip = clipDic[_soundName];
					sources[1].loop = false;
					// soundSwitch is 0 inside this branch, so the source is left unmuted.
					sources[1].mute = soundSwitch > 0 ? true : false;
					sources[1].Play();
				}
				else
				{
					sources[2].clip = clipDic[_soundName];
					sources[2].loop = false;
					sources[2].mute = soundSwitch > 0 ? true : false;
					sources[2].Play();
				}
			}
			else
			{
				Debug.LogError("soundName : " + _soundName + " is not exist !!!");
			}
		}
	}

	/// <summary>
	/// Same steps as Play_SE.
	/// </summary>
	public void PlaySoundEffect(string _soundName)
	{
		int soundSwitch = PlayerPrefs.GetInt(GameDefine.SE_SETTING_KEY, 0);
		if (soundSwitch == 0)
		{
			if (clipDic.ContainsKey(_soundName))
			{
				if (!sources[1].isPlaying)
				{
					sources[1].clip = clipDic[_soundName];
					sources[1].loop = false;
					sources[1].mute = soundSwitch > 0 ? true : false;
					sources[1].Play();
				}
				else
				{
					sources[2].clip = clipDic[_soundName];
					sources[2].loop = false;
					sources[2].mute = soundSwitch > 0 ? true : false;
					sources[2].Play();
				}
			}
			else
			{
				Debug.LogError("soundName : " + _soundName + " is not exist !!!");
			}
		}
	}

	/// <summary>
	/// Plays on a caller-owned source instead of slots 1 and 2, so it never interrupts them.
	/// PlaySoundOnSource is the same.
	/// </summary>
	public void Play_SE_OnSource(AudioSource _source, string _soundName)
	{
		int soundSwitch = PlayerPrefs.GetInt(GameDefine.SE_SETTING_KEY, 0);
		if (soundSwitch == 0)
		{
			if (clipDic.ContainsKey(_soundName))
			{
				_source.clip = clipDic[_soundName];
				_source.loop = false;
				_source.mute = soundSwitch > 0 ? true : false;
				_source.Play();
			}
			else
			{
				Debug.LogError("soundName : " + _soundName + " is not exist !!!");
			}
		}
	}

	public void PlaySoundOnSource(AudioSource _source, string _soundName)
	{
		int soundSwitch = PlayerPrefs.GetInt(GameDefine.SE_SETTING_KEY, 0);
		if (soundSwitch == 0)
		{
			if (clipDic.ContainsKey(_soundName))
			{
				_source.clip = clipDic[_soundName];
				_source.loop = false;
				_source.mute = soundSwitch > 0 ? true : false;
				_source.Play();
			}
			else
			{
				Debug.LogError("soundName : " + _soundName + " is not exist !!!");
			}
		}
	}

	/// <summary>
	/// Starts a looping effect and counts it in effectSootherCnt. The count rises even when slot 2
	/// is overwritten. With both slots busy, a third start gives a count of 3 while only two loops
	/// are audible, so three stop calls are needed. PlayLoopingSE is the same.
	/// </summary>
	public void Play_SE_second(string _soundName)
	{
		int soundSwitch = PlayerPrefs.GetInt(GameDefine.SE_SETTING_KEY, 0);
		if (soundSwitch == 0)
		{
			if (clipDic.ContainsKey(_soundName))
			{
				if (!sources[1].isPlaying)
				{
					sources[1].clip = clipDic[_soundName];
					sources[1].loop = true;
					sources[1].mute = soundSwitch > 0 ? true : false;
					sources[1].Play();
					effectSootherCnt++;
				}
				else
				{
					sources[2].clip = clipDic[_soundName];
					sources[2].loop = true;
					sources[2].mute = soundSwitch > 0 ? true : false;
					sources[2].Play();
					effectSootherCnt++;
				}
			}
			else
			{
				Debug.LogError("soundName : " + _soundName + " is not exist !!!");
			}
		}
	}

	public void PlayLoopingSE(string _soundName)
	{
		int soundSwitch = PlayerPrefs.GetInt(GameDefine.SE_SETTING_KEY, 0);
		if (soundSwitch == 0)
		{
			if (clipDic.ContainsKey(_soundName))
			{
				if (!sources[1].isPlaying)
				{
					sources[1].clip = clipDic[_soundName];
					sources[1].loop = true;
					sources[1].mute = soundSwitch > 0 ? true : false;
					sources[1].Play();
					effectSootherCnt++;
				}
				else
				{
					sources[2].clip = clipDic[_soundName];
					sources[2].loop = true;
					sources[2].mute = soundSwitch > 0 ? true : false;
					sources[2].Play();
					effectSootherCnt++;
				}
			}
			else
			{
				Debug.LogError("soundName : " + _soundName + " is not exist !!!");
			}
		}
	}

	/// <summary>
	/// Swaps the music clip only when it differs from the current one and keeps the previous play
	/// state. Play loads the new clip, and Pause then holds it at the start if music was not
	/// playing, which also leaves a stopped track paused. Empty or unknown names return silently.
	/// ChangeBackgroundClip is the same.
	/// </summary>
	public void backgroundSoundPlay(string _clipName)
	{
		if(string.IsNullOrEmpty(_clipName))
		{
			return;
		}
		if (!clipDic.ContainsKey(_clipName))
		{
			return;
		}
		if (sources[0].clip != clipDic[_clipName])
		{
			bool isPlaying = sources[0].isPlaying;
			int musicSwitch = PlayerPrefs.GetInt(GameDefine.BGM_SETTING_KEY, 0);
			sources[0].clip = clipDic[_clipName];
			sources[0].loop = true;
			sources[0].mute = musicSwitch == 0 ? false : true;
			sources[0].Play();
			if (isPlaying)
			{
				sources[0].UnPause();
			}
			else
			{
				sources[0].Pause();
			}
		}
	}

	public void ChangeBackgroundClip(string _clipName)
	{
		if (string.IsNullOrEmpty(_clipName))
		{
			return;
		}
		if (!clipDic.ContainsKey(_clipName))
		{
			return;
		}
		if (sources[0].clip != clipDic[_clipName])
		{
			bool isPlaying = sources[0].isPlaying;
			int musicSwitch = PlayerPrefs.GetInt(GameDefine.BGM_SETTING_KEY, 0);
			sources[0].clip = clipDic[_clipName];
			sources[0].loop = true;
			sources[0].mute = musicSwitch == 0 ? false : true;
			sources[0].Play();
			if (isPlaying)
			{
				sources[0].UnPause();
			}
			else
			{
				sources[0].Pause();
			}
		}
	}

	/// <summary>
	/// Reapplies the music setting to slot 0 without restarting it; UpdateBGMMute is the same.
	/// </summary>
	public void Refresh_BGM_Mute()
	{
		int musicSwitch = PlayerPrefs.GetInt(GameDefine.BGM_SETTING_KEY, 0);
		sources[0].mute = musicSwitch == 0 ? false : true;
	}

	public void UpdateBGMMute()
	{
		int musicSwitch = PlayerPrefs.GetInt(GameDefine.BGM_SETTING_KEY, 0);
		sources[0].mute = musicSwitch == 0 ? false : true;
	}

	/// <summary>
	/// Looping effect slots are stopped and cleared only when the count reaches 0, and slots with
	/// loop false keep playing. For example, after two loops start the count is 2: the first call
	/// leaves 1 and stops nothing, and the second stops both. Resetting to 0 keeps extra calls from
	/// driving the count negative. StopLoopingSE is the same.
	/// </summary>
	public void Play_SE_second_Stop()
	{
		effectSootherCnt--;
		if (effectSootherCnt <= 0)
		{
			if(sources[1].loop)
			{
				sources[1].Stop();
				sources[1].clip = null;
				sources[1].loop = false;
			}
			if(sources[2].loop)
			{
				sources[2].Stop();
				sources[2].clip = null;
				sources[2].loop = false;
			}
			effectSootherCnt = 0;
		}
	}

	public void StopLoopingSE()
	{
		effectSootherCnt--;
		if (effectSootherCnt <= 0)
		{
			if (sources[1].loop)
			{
				sources[1].Stop();
				sources[1].clip = null;
				sources[1].loop = false;
			}
			if (sources[2].loop)
			{
				sources[2].Stop();
				sources[2].clip = null;
				sources[2].loop = false;
			}
			effectSootherCnt = 0;
		}
	}

	/// <summary>
	/// Stop rewinds slot 0, while Pause_BGM keeps the position for Resume_BGM; isBGMPlaying reports
	/// false in both states.
	/// </summary>
	public void Stop_BGM()
	{
		sources[0].Stop();
	}

	public void StopBackgroundMusic()
	{
		sources[0].Stop();
	}

	public void Pause_BGM()
	{
		sources[0].Pause();
	}

	public void PauseBackground()
	{
		sources[0].Pause();
	}

	public void Resume_BGM()
	{
		sources[0].UnPause();
	}

	public void UnPause_BGM()
	{
		sources[0].UnPause();
	}

	/// <summary>
	/// Stops and clears both effect slots whatever they play, but leaves effectSootherCnt as it is,
	/// so a later count-down call still starts from the old value. StopAllSE is the same.
	/// </summary>
	public void OtherSEStop_Stop()
	{
		sources[1].Stop();
		sources[1].clip = null;
		sources[1].loop = false;
		sources[2].Stop();
		sources[2].clip = null;
		sources[2].loop = false;
	}

	public void StopAllSE()
	{
		sources[1].Stop();
		sources[1].clip = null;
		sources[1].loop = false;
		sources[2].Stop();
		sources[2].clip = null;
		sources[2].loop = false;
	}

	public bool isBGMPlaying()
	{
		return sources[0].isPlaying;
	}

	public bool IsBackgroundPlaying()
	{
		return sources[0].isPlaying;
	}

	/// <summary>
	/// Maps the enum name to a clip and stops it; unmapped values are ignored.
	/// </summary>
	public void Stop_SE_By_Enum<T>(T clipID)
	{
		string temp = clipID.ToString();
		if (enumDic.ContainsKey(temp))
		{
			Stop_SE(enumDic[temp]);
		}
	}

	/// <summary>
	/// Stops a slot only while it is playing exactly this clip. Loop is not reset and
	/// effectSootherCnt is untouched, so a stopped looping slot keeps loop set until another play
	/// or stop call resets it. Stop_SE is the same.
	/// </summary>
	public void StopSoundEffect(string _clipname)
	{
		if (clipDic.ContainsKey(_clipname))
		{
			if (sources[1].isPlaying && sources[1].clip == clipDic[_clipname])
			{
				sources[1].Stop();
				sources[1].clip = null;
			}
			if (sources[2].isPlaying && sources[2].clip == clipDic[_clipname])
			{
				sources[2].Stop();
				sources[2].clip = null;
			}
		}
	}

	public void Stop_SE(string _clipname)
	{
		if (clipDic.ContainsKey(_clipname))
		{
			if (sources[1].isPlaying && sources[1].clip == clipDic[_clipname])
			{
				sources[1].Stop();
				sources[1].clip = null;
			}
			if (sources[2].isPlaying && sources[2].clip == clipDic[_clipname])
			{
				sources[2].Stop();
				sources[2].clip = null;
			}
		}
	}
}
