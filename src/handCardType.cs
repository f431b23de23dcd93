/// <summary>
/// The kind of a hand of Big2 cards as CardDataManager judges it; the five-card kinds run from 4
/// (straight) to 8 (straight flush) in rising strength, and the values match Big2Proto.enCTType.
/// </summary>
public enum handCardType
{
	zero,
	single,
	pair,
	triple,
	straight,
	flush,
	fullHouse,
	fourKind,
	SFlush
}
