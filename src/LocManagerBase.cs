/// <summary>
/// Abstract base declaring initialization, text lookup by id and sheet, sound-name lookup by id,
/// and a game enum query.
/// </summary>
internal abstract class LocManagerBase
{
	internal abstract void Init();

	internal abstract string GetText(int id, LanguageType sheet);

	internal abstract string GetSoundName(int id);

	internal abstract GameDefine.GameEnum GetGameName();

	~LocManagerBase()
	{
	}

	public LocManagerBase()
	{
	}
}
