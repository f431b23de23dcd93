/*
 * Loads per-game text, sound-name, symbol and reel-probability tables from GameRes static setting
 * data, then answers lookups against them by id. Init must run before the lookups. Until then
 * every table is an empty list, so text lookups return null and sound lookups return "xx". Text
 * lookups pick the enValue, thValue or inValue column according to GetLanguage, which is read
 * again on every call, so a language change takes effect without reloading. Sound, symbol and
 * probability lookups treat the id as a row position, while text lookups match the id against each
 * row's mID. A separate map of LocManagerBase instances, keyed by type name, is filled on demand
 * and answers text and sound requests for the games it holds.
 */
using System;
using System.Collections.Generic;
using FenbeNex;

/// <summary>
/// Serves two lookup paths side by side. The generic members in the first region route through
/// LocManagerBase instances held in mLocManagerMap. The overloads further down read the typed list
/// fields that Init fills. Within this class the two paths keep separate storage, so a table loaded
/// by Init is not reachable through GetText&lt;T&gt; or GetSoundName&lt;T&gt;, and the reverse also
/// holds.
/// </summary>
public class LocManager : RenteZo<LocManager>
{
    #region GameLocManagers

    private enum LocGameKind
    {
        General,
        Domino,
        SevenPoker,
        BanderDaDu,
    }

    /// <summary>
    /// Holds one instance per LocManagerBase subtype, keyed by the type's simple Name without its
    /// namespace. It is filled only by Init&lt;T&gt;, either directly or through
    /// GetLocManager&lt;T&gt;, and entries are removed only by UnInit&lt;T&gt;.
    /// </summary>
    private Dictionary<string, LocManagerBase> mLocManagerMap = new Dictionary<string, LocManagerBase>();

    /// <summary>
    /// Scans the registered managers in dictionary enumeration order and returns the sound name
    /// from the first one whose GetGameName equals gameName. If no registered manager matches, the
    /// result is "xx", the same fallback the per-game overloads below use, whereas
    /// GetSoundName&lt;T&gt; falls back to string.Empty.
    /// </summary>
    internal string GetSoundName(GameDefine.GameEnum gameName, int id)
    {
        foreach (var item in mLocManagerMap)
        {
            if (item.Value.GetGameName() == gameName)
            {
                return item.Value.GetSoundName(id);
            }
        }

        return "xx";
    }

    /// <summary>
    /// Returns the manager's text for id in the language GetLanguage picks at call time. Unlike
    /// GetLocManager&lt;T&gt;, this does not create a missing manager. If T was never initialized,
    /// or was removed with UnInit&lt;T&gt;, the result is string.Empty rather than null.
    /// </summary>
    internal string GetText<T>(int id) where T : LocManagerBase
    {
        string name = typeof(T).Name;
        if (mLocManagerMap.ContainsKey(name))
        {
            return mLocManagerMap[name].GetText(id, GetLanguage());
        }

        return string.Empty;
    }

    /// <summary>
    /// Works like GetText&lt;T&gt; but returns sound names. An unregistered T yields string.Empty,
    /// not the "xx" used everywhere else in this class, so a caller that compares the result
    /// against "xx" will not detect this case.
    /// </summary>
    internal string GetSoundName<T>(int id) where T : LocManagerBase
    {
        string name = typeof(T).Name;
        if (mLocManagerMap.ContainsKey(name))
        {
            return mLocManagerMap[name].GetSoundName(id);
        }

        return string.Empty;
    }

    /// <summary>
    /// Creates and initializes the manager for T once, and repeated calls do nothing. T needs a
    /// parameterless constructor for Activator.CreateInstance&lt;T&gt;. Because manager.Init() runs
    /// before Add, a manager whose Init throws is never stored, and the next call tries again from
    /// scratch.
    /// </summary>
    internal void Init<T>() where T : LocManagerBase
    {
        string name = typeof(T).Name;
        if (!mLocManagerMap.ContainsKey(name))
        {
            LocManagerBase manager = Activator.CreateInstance<T>();
            manager.Init();
            mLocManagerMap.Add(name, manager);
        }
    }

    /// <summary>
    /// Returns the manager for T, creating it through Init&lt;T&gt; on the first request, so
    /// callers need not call Init&lt;T&gt; beforehand. The cast back to T relies on the entry
    /// stored under typeof(T).Name having been created as T.
    /// </summary>
    internal T GetLocManager<T>() where T : LocManagerBase
    {
        string name = typeof(T).Name;
        if (!mLocManagerMap.ContainsKey(name))
        {
            this.Init<T>();
        }

        return (T)mLocManagerMap[name];
    }

    /// <summary>
    /// Drops the map's reference to the manager for T without calling anything on the manager
    /// itself. A later GetLocManager&lt;T&gt; builds a fresh instance and runs its Init again.
    /// Until that happens, GetText&lt;T&gt; and GetSoundName&lt;T&gt; return string.Empty for T.
    /// </summary>
    internal void UnInit<T>() where T : LocManagerBase
    {
        string name = typeof(T).Name;
        if (mLocManagerMap.ContainsKey(name))
        {
            mLocManagerMap.Remove(name);
        }
    }
    #endregion

    /// <summary>
    /// Holds localization rows keyed by LanguageType, with each row's mID taken as the language
    /// value. It is filled only at the end of Init and read only by GetLocalizationList.
    /// </summary>
    private Dictionary<LanguageType, LocalizationItem> mLocalizationContentMap = new Dictionary<LanguageType, LocalizationItem>();

    /// <summary>
    /// Holds the general text rows searched by GetText(GeneralTextId). Like every list below, it
    /// starts empty and Init replaces it wholesale with the list GameRes returns.
    /// </summary>
    private List<LanguageItem> mLanguageTable = new List<LanguageItem>();
    //type 1 Domino
    private List<Language_DominoItem> mLanguageTable_1_Domino = new List<Language_DominoItem>();
    /// <summary>
    /// Sound tables are read by position, with the sound id's enum value used as the row index, so
    /// the row order in the loaded data must follow the enum's numbering.
    /// </summary>
    private List<DominoSoundItem> mSoundInfoTable_1_Domino = new List<DominoSoundItem>();
    //type2 7poker
    private List<Language_7PokerItem> mLanguageTable_2_7p = new List<Language_7PokerItem>();
    private List<Sound_SevenPokerItem> mSoundInfoTable_2_7p = new List<Sound_SevenPokerItem>();
    //type3 roulette
    private List<Language_CasinoRouletteItem> mLanguageTable_3_Roulette = new List<Language_CasinoRouletteItem>();
    private List<Sound_RouletteItem> mSoundInfoTable_3_Roulette = new List<Sound_RouletteItem>();
    //type4 oglok
    private List<Language_OGLOKItem> mLanguageTable_4_Oglok = new List<Language_OGLOKItem>();
    private List<Sound_OGLOKItem> mSoundInfoTable_4_Oglok = new List<Sound_OGLOKItem>();
    //type5 sicbo
    private List<Language_SICBOItem> mLanguageTable_5_Sicbo = new List<Language_SICBOItem>();
    private List<Sound_SICBOItem> mSoundInfoTable_5_Sicbo = new List<Sound_SICBOItem>();
    //type6 bander da du
    private List<Language_BanderDaDuItem> mLanguageTable_6_BanderDaDu = new List<Language_BanderDaDuItem>();
    private List<Sound_BanderDaDuItem> mSoundInfoTable_6_BanderDaDu = new List<Sound_BanderDaDuItem>();
    //type7 bander q
    private List<Language_BanderQItem> mLanguageTable_7_BanderQ = new List<Language_BanderQItem>();
    private List<Sound_BanderQItem> mSoundInfoTable_7_BanderQ = new List<Sound_BanderQItem>();
    //type8 banderaduq
    private List<Language_BanderADuQItem> mLanguageTable_8_BanderADuQ = new List<Language_BanderADuQItem>();
    private List<Sound_BanderADuQItem> mSoundInfoTable_8_BanderADuQ = new List<Sound_BanderADuQItem>();
    //type9 banderSK
    private List<Language_BanderSKItem> mLanguageTable_9_BanderSK = new List<Language_BanderSKItem>();
    private List<Sound_BanderSKItem> mSoundInfoTable_9_BanderSK = new List<Sound_BanderSKItem>();
    //type10 bigtwo
    private List<Language_Big2Item> mLanguageTable_10_Big2 = new List<Language_Big2Item>();
    private List<Sound_BigTwoItem> mSoundInfoTable_10_Big2 = new List<Sound_BigTwoItem>();
    //type11 fivepoker
    private List<Language_5PokerItem> mLanguageTable_11_5p = new List<Language_5PokerItem>();
    private List<Sound_FivePokerItem> mSoundInfoTable_11_5p = new List<Sound_FivePokerItem>();
    //type12 lottery
    private List<Language_LotteryItem> mLanguageTable_12_Lottery = new List<Language_LotteryItem>();
    private List<Sound_LotteryItem> mSoundInfoTable_12_Lottery = new List<Sound_LotteryItem>();

    //dragon client
    private List<Dragon_SymbolItem> mSymbolsTable = new List<Dragon_SymbolItem>();
    /// <summary>
    /// Holds the reel probability rows that GetDragonProbability returns whole, selected by the
    /// DragonProbabilityId position.
    /// </summary>
    private List<Dragon_ReelProbabilityItem> mProbabilityTable = new List<Dragon_ReelProbabilityItem>();
    /// <summary>
    /// GetDragonSymbolPool hands this table out only as a fresh array.
    /// </summary>
    private List<Dragon_SymbolPoolItem> mSymbolPoolTable = new List<Dragon_SymbolPoolItem>();
    private List<Sound_FiveDragonItem> mSoundInfoTable_FiveDragons = new List<Sound_FiveDragonItem>();
    private List<Language_FIVEDRAGONItem> mLanguageTable_FiveDragons = new List<Language_FIVEDRAGONItem>();

    //cash cove
    private List<Cashcove_SymbolItem> mSymbolsTable_CC = new List<Cashcove_SymbolItem>();
    private List<CashCove_ReelProbabilityItem> mProbabilityTable_CC = new List<CashCove_ReelProbabilityItem>();
    private List<CashCove_SymbolPoolItem> mSymbolPoolTable_CC = new List<CashCove_SymbolPoolItem>();
    private List<Sound_CashCoveItem> mSoundInfoTable_CashCove = new List<Sound_CashCoveItem>();
    private List<Language_CASHCOVEItem> mLanguageTable_CC = new List<Language_CASHCOVEItem>();
    //super dragons
    private List<Sound_SuperDragonItem> mSoundInfoTable_SuperDragons = new List<Sound_SuperDragonItem>();
    private List<Language_SUPERDRAGONItem> mLanguageTable_SuperDragons = new List<Language_SUPERDRAGONItem>();
    private List<Sound_SDDeluxeItem> mSoundInfoTable_SDDeluxes = new List<Sound_SDDeluxeItem>();
    private List<Language_SDDELUXEItem> mLanguageTable_SDDeluxes = new List<Language_SDDELUXEItem>();
    //birds party
    private List<Sound_BirdsPartyItem> mSoundInfoTable_BirdsParty = new List<Sound_BirdsPartyItem>();
    private List<Language_BirdsPartyItem> mLanguageTable_BirdsParty = new List<Language_BirdsPartyItem>();
    //nostrum gems
    private List<Sound_NostrumGemsItem> mSoundInfoTable_NostrumGems = new List<Sound_NostrumGemsItem>();
    /// <summary>
    /// GetNostrumGemsProbability indexes this table with a plain int rather than an id enum.
    /// </summary>
    private List<NostrumGems_ReelProbabilityItem> mProbabilityTable_NostrumGems = new List<NostrumGems_ReelProbabilityItem>();

    /// <summary>
    /// Each table is loaded with LoadStaticSettingData and then read back with GetStaticSettingDatas for the same item type. Every GetStaticSettingDatas
    /// must come after its matching LoadStaticSettingData, or the field gets the rows that were loaded before.
    /// </summary>
    public void Init()
    {
        // The Localization rows loaded here are not read back until the end of Init, after every
        // other table has been loaded. That late read relies on GameRes still holding the
        // LocalizationItem rows at that point.
        RenteZo<GameRes>.GetInstance().LoadStaticSettingData<Localization, LocalizationItem>("Localization", false, false);
        RenteZo<GameRes>.GetInstance().LoadStaticSettingData<Language, LanguageItem>("language", false, false);
        mLanguageTable = RenteZo<GameRes>.GetInstance().GetStaticSettingDatas<LanguageItem>();

        RenteZo<GameRes>.GetInstance().LoadStaticSettingData<Language_Domino, Language_DominoItem>("language_domino", false, false);
        // Each game contributes a language table and a sound table in pairs. The order between
        // games does not matter to the lookups, because each field is read only by its own
        // overloads.
        mLanguageTable_1_Domino = RenteZo<GameRes>.GetInstance().GetStaticSettingDatas<Language_DominoItem>();

        RenteZo<GameRes>.GetInstance().LoadStaticSettingData<DominoSound, DominoSoundItem>("Domino99Sound", false, false);
        mSoundInfoTable_1_Domino = RenteZo<GameRes>.GetInstance().GetStaticSettingDatas<DominoSoundItem>();

        RenteZo<GameRes>.GetInstance().LoadStaticSettingData<Language_7Poker, Language_7PokerItem>("language_7poker", false, false);
        mLanguageTable_2_7p = RenteZo<GameRes>.GetInstance().GetStaticSettingDatas<Language_7PokerItem>();

        RenteZo<GameRes>.GetInstance().LoadStaticSettingData<Sound_SevenPoker, Sound_SevenPokerItem>("7pokerSound", false, false);
        mSoundInfoTable_2_7p = RenteZo<GameRes>.GetInstance().GetStaticSettingDatas<Sound_SevenPokerItem>();

        RenteZo<GameRes>.GetInstance().LoadStaticSettingData<Language_CasinoRoulette, Language_CasinoRouletteItem>("Language_casinoroulette", false, false);
        mLanguageTable_3_Roulette = RenteZo<GameRes>.GetInstance().GetStaticSettingDatas<Language_CasinoRouletteItem>();

        RenteZo<GameRes>.GetInstance().LoadStaticSettingData<Sound_Roulette, Sound_RouletteItem>("RouletteSound", false, false);
        mSoundInfoTable_3_Roulette = RenteZo<GameRes>.GetInstance().GetStaticSettingDatas<Sound_RouletteItem>();

        RenteZo<GameRes>.GetInstance().LoadStaticSettingData<Language_OGLOK, Language_OGLOKItem>("Language_oglok", false, false);
        mLanguageTable_4_Oglok = RenteZo<GameRes>.GetInstance().GetStaticSettingDatas<Language_OGLOKItem>();

        RenteZo<GameRes>.GetInstance().LoadStaticSettingData<Sound_OGLOK, Sound_OGLOKItem>("OGLOKSound", false, false);
        mSoundInfoTable_4_Oglok = RenteZo<GameRes>.GetInstance().GetStaticSettingDatas<Sound_OGLOKItem>();

        RenteZo<GameRes>.GetInstance().LoadStaticSettingData<Language_SICBO, Language_SICBOItem>("Language_sicbo", false, false);
        mLanguageTable_5_Sicbo = RenteZo<GameRes>.GetInstance().GetStaticSettingDatas<Language_SICBOItem>();

        RenteZo<GameRes>.GetInstance().LoadStaticSettingData<Sound_SICBO, Sound_SICBOItem>("SICBOSound", false, false);
        mSoundInfoTable_5_Sicbo = RenteZo<GameRes>.GetInstance().GetStaticSettingDatas<Sound_SICBOItem>();

        RenteZo<GameRes>.GetInstance().LoadStaticSettingData<Language_BanderDaDu, Language_BanderDaDuItem>("Language_BanderDaDu", false, false);
        mLanguageTable_6_BanderDaDu = RenteZo<GameRes>.GetInstance().GetStaticSettingDatas<Language_BanderDaDuItem>();

        RenteZo<GameRes>.GetInstance().LoadStaticSettingData<Sound_BanderDaDu, Sound_BanderDaDuItem>("BanderDaDuSound", false, false);
        mSoundInfoTable_6_BanderDaDu = RenteZo<GameRes>.GetInstance().GetStaticSettingDatas<Sound_BanderDaDuItem>();

        RenteZo<GameRes>.GetInstance().LoadStaticSettingData<Language_BanderQ, Language_BanderQItem>("Language_BanderQ", false, false);
        mLanguageTable_7_BanderQ = RenteZo<GameRes>.GetInstance().GetStaticSettingDatas<Language_BanderQItem>();

        RenteZo<GameRes>.GetInstance().LoadStaticSettingData<Sound_BanderQ, Sound_BanderQItem>("BanderQSound", false, false);
        mSoundInfoTable_7_BanderQ = RenteZo<GameRes>.GetInstance().GetStaticSettingDatas<Sound_BanderQItem>();

        RenteZo<GameRes>.GetInstance().LoadStaticSettingData<Language_BanderADuQ, Language_BanderADuQItem>("Language_BanderADuQ", false, false);
        mLanguageTable_8_BanderADuQ = RenteZo<GameRes>.GetInstance().GetStaticSettingDatas<Language_BanderADuQItem>();

        RenteZo<GameRes>.GetInstance().LoadStaticSettingData<Sound_BanderADuQ, Sound_BanderADuQItem>("BanderADuQSound", false, false);
        mSoundInfoTable_8_BanderADuQ = RenteZo<GameRes>.GetInstance().GetStaticSettingDatas<Sound_BanderADuQItem>();

        RenteZo<GameRes>.GetInstance().LoadStaticSettingData<Language_BanderSK, Language_BanderSKItem>("Language_BanderSK", false, false);
        mLanguageTable_9_BanderSK = RenteZo<GameRes>.GetInstance().GetStaticSettingDatas<Language_BanderSKItem>();

        RenteZo<GameRes>.GetInstance().LoadStaticSettingData<Sound_BanderSK, Sound_BanderSKItem>("BanderSKSound", false, false);
        mSoundInfoTable_9_BanderSK = RenteZo<GameRes>.GetInstance().GetStaticSettingDatas<Sound_BanderSKItem>();

        RenteZo<GameRes>.GetInstance().LoadStaticSettingData<Language_Big2, Language_Big2Item>("Language_Big2", false, false);
        mLanguageTable_10_Big2 = RenteZo<GameRes>.GetInstance().GetStaticSettingDatas<Language_Big2Item>();

        RenteZo<GameRes>.GetInstance().LoadStaticSettingData<Sound_BigTwo, Sound_BigTwoItem>("BigTwoSound", false, false);
        mSoundInfoTable_10_Big2 = RenteZo<GameRes>.GetInstance().GetStaticSettingDatas<Sound_BigTwoItem>();

        // Loads three slot tables for Five Dragons: symbols, reel probabilities and the symbol
        // pool. They come before its sound and language tables and are read by the Symbols region
        // below.
        RenteZo<GameRes>.GetInstance().LoadStaticSettingData<Dragon_Symbol, Dragon_SymbolItem>("DragonSymbols", false, false);
        mSymbolsTable = RenteZo<GameRes>.GetInstance().GetStaticSettingDatas<Dragon_SymbolItem>();

        RenteZo<GameRes>.GetInstance().LoadStaticSettingData<Dragon_ReelProbability, Dragon_ReelProbabilityItem>("DragonReelProbability", false, false);
        mProbabilityTable = RenteZo<GameRes>.GetInstance().GetStaticSettingDatas<Dragon_ReelProbabilityItem>();

        RenteZo<GameRes>.GetInstance().LoadStaticSettingData<Dragon_SymbolPool, Dragon_SymbolPoolItem>("DragonSymbolPool", false, false);
        mSymbolPoolTable = RenteZo<GameRes>.GetInstance().GetStaticSettingDatas<Dragon_SymbolPoolItem>();

        RenteZo<GameRes>.GetInstance().LoadStaticSettingData<Sound_FiveDragon, Sound_FiveDragonItem>("5DragonSound", false, false);
        mSoundInfoTable_FiveDragons = RenteZo<GameRes>.GetInstance().GetStaticSettingDatas<Sound_FiveDragonItem>();

        RenteZo<GameRes>.GetInstance().LoadStaticSettingData<Language_FIVEDRAGON, Language_FIVEDRAGONItem>("Language_fivedragon", false, false);
        mLanguageTable_FiveDragons = RenteZo<GameRes>.GetInstance().GetStaticSettingDatas<Language_FIVEDRAGONItem>();

        // Cash Cove follows the same slot layout as Five Dragons, with its own symbol, probability
        // and pool tables, and then its language and sound tables.
        RenteZo<GameRes>.GetInstance().LoadStaticSettingData<Cashcove_Symbol, Cashcove_SymbolItem>("CashCoveSymbols", false, false);
        mSymbolsTable_CC = RenteZo<GameRes>.GetInstance().GetStaticSettingDatas<Cashcove_SymbolItem>();

        RenteZo<GameRes>.GetInstance().LoadStaticSettingData<CashCove_ReelProbability, CashCove_ReelProbabilityItem>("CashCoveReelProbability", false, false);
        mProbabilityTable_CC = RenteZo<GameRes>.GetInstance().GetStaticSettingDatas<CashCove_ReelProbabilityItem>();

        RenteZo<GameRes>.GetInstance().LoadStaticSettingData<CashCove_SymbolPool, CashCove_SymbolPoolItem>("CashCoveSymbolPool", false, false);
        mSymbolPoolTable_CC = RenteZo<GameRes>.GetInstance().GetStaticSettingDatas<CashCove_SymbolPoolItem>();

        RenteZo<GameRes>.GetInstance().LoadStaticSettingData<Language_CASHCOVE, Language_CASHCOVEItem>("Language_cashcove", false, false);
        mLanguageTable_CC = RenteZo<GameRes>.GetInstance().GetStaticSettingDatas<Language_CASHCOVEItem>();

        RenteZo<GameRes>.GetInstance().LoadStaticSettingData<Sound_CashCove, Sound_CashCoveItem>("CashCoveSound", false, false);
        mSoundInfoTable_CashCove = RenteZo<GameRes>.GetInstance().GetStaticSettingDatas<Sound_CashCoveItem>();

        RenteZo<GameRes>.GetInstance().LoadStaticSettingData<Language_SDDELUXE, Language_SDDELUXEItem>("Language_sddeluxe", false, false);
        mLanguageTable_SDDeluxes = RenteZo<GameRes>.GetInstance().GetStaticSettingDatas<Language_SDDELUXEItem>();

        RenteZo<GameRes>.GetInstance().LoadStaticSettingData<Sound_SDDeluxe, Sound_SDDeluxeItem>("SDDeluxeSound", false, false);
        mSoundInfoTable_SDDeluxes = RenteZo<GameRes>.GetInstance().GetStaticSettingDatas<Sound_SDDeluxeItem>();

        RenteZo<GameRes>.GetInstance().LoadStaticSettingData<Language_SUPERDRAGON, Language_SUPERDRAGONItem>("Language_superdragon", false, false);
        mLanguageTable_SuperDragons = RenteZo<GameRes>.GetInstance().GetStaticSettingDatas<Language_SUPERDRAGONItem>();

        RenteZo<GameRes>.GetInstance().LoadStaticSettingData<Sound_SuperDragon, Sound_SuperDragonItem>("SuperDragonSound", false, false);
        mSoundInfoTable_SuperDragons = RenteZo<GameRes>.GetInstance().GetStaticSettingDatas<Sound_SuperDragonItem>();

        RenteZo<GameRes>.GetInstance().LoadStaticSettingData<Sound_BirdsParty, Sound_BirdsPartyItem>("BirdsPartySound", false, false);
        mSoundInfoTable_BirdsParty = RenteZo<GameRes>.GetInstance().GetStaticSettingDatas<Sound_BirdsPartyItem>();

        RenteZo<GameRes>.GetInstance().LoadStaticSettingData<Language_BirdsParty, Language_BirdsPartyItem>("Language_birdsparty", false, false);
        mLanguageTable_BirdsParty = RenteZo<GameRes>.GetInstance().GetStaticSettingDatas<Language_BirdsPartyItem>();

        // Five Poker and Lottery are loaded after the slot games even though their fields are
        // declared earlier. Only the pairing of each load with its read matters.
        RenteZo<GameRes>.GetInstance().LoadStaticSettingData<Sound_FivePoker, Sound_FivePokerItem>("5pokerSound", false, false);
        mSoundInfoTable_11_5p = RenteZo<GameRes>.GetInstance().GetStaticSettingDatas<Sound_FivePokerItem>();

        RenteZo<GameRes>.GetInstance().LoadStaticSettingData<Language_5Poker, Language_5PokerItem>("Language_5Poker", false, false);
        mLanguageTable_11_5p = RenteZo<GameRes>.GetInstance().GetStaticSettingDatas<Language_5PokerItem>();

        RenteZo<GameRes>.GetInstance().LoadStaticSettingData<Language_Lottery, Language_LotteryItem>("Language_Lottery", false, false);
        mLanguageTable_12_Lottery = RenteZo<GameRes>.GetInstance().GetStaticSettingDatas<Language_LotteryItem>();

        RenteZo<GameRes>.GetInstance().LoadStaticSettingData<Sound_Lottery, Sound_LotteryItem>("LotterySound", false, false);
        mSoundInfoTable_12_Lottery = RenteZo<GameRes>.GetInstance().GetStaticSettingDatas<Sound_LotteryItem>();

        // Nostrum Gems gets only a probability table and a sound table here, with no symbol, pool
        // or language table.
        RenteZo<GameRes>.GetInstance().LoadStaticSettingData<NostrumGems_ReelProbability, NostrumGems_ReelProbabilityItem>("NostrumGemsProbability", false, false);
        mProbabilityTable_NostrumGems = RenteZo<GameRes>.GetInstance().GetStaticSettingDatas<NostrumGems_ReelProbabilityItem>();

        RenteZo<GameRes>.GetInstance().LoadStaticSettingData<Sound_NostrumGems, Sound_NostrumGemsItem>("NostrumGemsSound", false, false);
        mSoundInfoTable_NostrumGems = RenteZo<GameRes>.GetInstance().GetStaticSettingDatas<Sound_NostrumGemsItem>();

        List<LocalizationItem> allItems = RenteZo<GameRes>.GetInstance().GetStaticSettingDatas<LocalizationItem>();
        // If GetStaticSettingDatas returns null, the map stays empty and GetLocalizationList returns an empty list.
        if (allItems != null)
        {
            for (int i = 0; i < allItems.Count; i++)
            {
                // Uses indexer assignment rather than Add, so rows that share an mID do not throw;
                // the later row replaces the earlier one. For example, rows with mIDs 0, 1, 0
                // leave two entries, and key 0 holds the third row.
                mLocalizationContentMap[(LanguageType)allItems[i].mID] = allItems[i];
            }
        }
    }

    /// <summary>
    /// Maps the code from UIDropDown.GetLanguageString to a LanguageType. "TH" gives KEY_TH, "IN"
    /// gives KEY_IN, and every other value, including lower-case "th", gives KEY_EN. string.Equals
    /// here is an ordinal, case-sensitive instance call, so the returned code must not be null.
    /// Because only these three values come back, the three-way branches in the GetText overloads
    /// always have a matching column.
    /// </summary>
    public LanguageType GetLanguage()
    {
        LanguageType lang = LanguageType.KEY_EN;
        string code = UIDropDown.GetLanguageString();
        if (code.Equals("TH"))
        {
            lang = LanguageType.KEY_TH;
        }
        else if (code.Equals("IN"))
        {
            lang = LanguageType.KEY_IN;
        }
        else
        {
            lang = LanguageType.KEY_EN;
        }
        return lang;
    }

    #region Language
    /// <summary>
    /// Scans mLanguageTable linearly for the first row whose mID equals the enum's integer value.
    /// It returns null when the table is null, when no row matches, or when the language is not one
    /// of the three handled branches. It uses a for loop with break instead of FindIndex, but the
    /// outcome matches the game overloads.
    /// </summary>
    public string GetText(GeneralTextId id)
	{
		string txt = null;
        LanguageType lang = GetLanguage();
		if (this.mLanguageTable != null)
		{
			for (int i = 0; i < this.mLanguageTable.Count; i++)
			{
				if (this.mLanguageTable[i].mID == (int)id)
				{
					if (lang == LanguageType.KEY_EN)
					{
						txt = this.mLanguageTable[i].enValue;
					}
					else if (lang == LanguageType.KEY_TH)
					{
						txt = this.mLanguageTable[i].thValue;
					}
					else if (lang == LanguageType.KEY_IN)
					{
						txt = this.mLanguageTable[i].inValue;
					}
					// Stops at the first row with a matching mID, so an id duplicated in the data
					// always resolves to its earliest row.
					break;
				}
			}
		}
		return txt;
	}

    /// <summary>
    /// Finds the first row in the Domino table, loaded from "language_domino", whose mID equals the
    /// id's integer value, then returns the column for the current language. It returns null when
    /// the table is null or empty, when no row matches, or when the language has no case. Example:
    /// DominoTextId value 12 against rows with mIDs 10, 12, 12 returns the second row's text.
    /// </summary>
    public string GetText(DominoTextId id)
    {
        LanguageType lang = GetLanguage();
        // The Count > 0 test skips FindIndex on an empty table, which is what the field holds
        // before Init runs. The null test covers GameRes having returned null.
        if (mLanguageTable_1_Domino != null && mLanguageTable_1_Domino.Count > 0)
        {
            // The anonymous delegate compares each row against the enum cast to int, so id values
            // must equal the mID values in the data, not the row positions.
            int index = mLanguageTable_1_Domino.FindIndex(delegate (Language_DominoItem bk) { return bk.mID == (int)id; });
            if (index != -1)
            {
                // The switch has no default case, so an unhandled language falls through to the
                // null return below.
                switch (lang)
                {
                    case LanguageType.KEY_EN: return mLanguageTable_1_Domino[index].enValue;
                    case LanguageType.KEY_TH: return mLanguageTable_1_Domino[index].thValue;
                    case LanguageType.KEY_IN: return mLanguageTable_1_Domino[index].inValue;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Returns Seven Poker text from the rows loaded from "language_7poker". The first-match search
    /// and the null fallbacks are the same as in the Domino overload.
    /// </summary>
    public string GetText(SevenPokerTextId id)
    {
        LanguageType lang = GetLanguage();
        if (mLanguageTable_2_7p != null && mLanguageTable_2_7p.Count > 0)
        {
            int index = mLanguageTable_2_7p.FindIndex(delegate (Language_7PokerItem bk) { return bk.mID == (int)id; });
            if (index != -1)
            {
                switch (lang)
                {
                    case LanguageType.KEY_EN: return mLanguageTable_2_7p[index].enValue;
                    case LanguageType.KEY_TH: return mLanguageTable_2_7p[index].thValue;
                    case LanguageType.KEY_IN: return mLanguageTable_2_7p[index].inValue;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Returns Roulette text from mLanguageTable_3_Roulette, loaded from "Language_casinoroulette".
    /// It matches by mID, not position, and returns null when nothing matches.
    /// </summary>
    public string GetText(RouletteTextId id)
    {
        LanguageType lang = GetLanguage();
        if (mLanguageTable_3_Roulette != null && mLanguageTable_3_Roulette.Count > 0)
        {
            int index = mLanguageTable_3_Roulette.FindIndex(delegate (Language_CasinoRouletteItem bk) { return bk.mID == (int)id; });
            if (index != -1)
            {
                switch (lang)
                {
                    case LanguageType.KEY_EN: return mLanguageTable_3_Roulette[index].enValue;
                    case LanguageType.KEY_TH: return mLanguageTable_3_Roulette[index].thValue;
                    case LanguageType.KEY_IN: return mLanguageTable_3_Roulette[index].inValue;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Returns Oglok text from the "Language_oglok" rows, using the same mID search and language
    /// switch as the Domino overload.
    /// </summary>
    public string GetText(OglokTextId id)
    {
        LanguageType lang = GetLanguage();
        if (mLanguageTable_4_Oglok != null && mLanguageTable_4_Oglok.Count > 0)
        {
            int index = mLanguageTable_4_Oglok.FindIndex(delegate (Language_OGLOKItem bk) { return bk.mID == (int)id; });
            if (index != -1)
            {
                switch (lang)
                {
                    case LanguageType.KEY_EN: return mLanguageTable_4_Oglok[index].enValue;
                    case LanguageType.KEY_TH: return mLanguageTable_4_Oglok[index].thValue;
                    case LanguageType.KEY_IN: return mLanguageTable_4_Oglok[index].inValue;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Returns Sicbo text from mLanguageTable_5_Sicbo. An empty or null table, or a missing mID,
    /// gives null.
    /// </summary>
    public string GetText(SicboTextId id)
    {
        LanguageType lang = GetLanguage();
        if (mLanguageTable_5_Sicbo != null && mLanguageTable_5_Sicbo.Count > 0)
        {
            int index = mLanguageTable_5_Sicbo.FindIndex(delegate (Language_SICBOItem bk) { return bk.mID == (int)id; });
            if (index != -1)
            {
                switch (lang)
                {
                    case LanguageType.KEY_EN: return mLanguageTable_5_Sicbo[index].enValue;
                    case LanguageType.KEY_TH: return mLanguageTable_5_Sicbo[index].thValue;
                    case LanguageType.KEY_IN: return mLanguageTable_5_Sicbo[index].inValue;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Looks up mLanguageTable_6_BanderDaDu, filled from "Language_BanderDaDu", by mID, and returns
    /// null on any miss.
    /// </summary>
    public string GetText(BanderDaDuTextId id)
    {
        LanguageType lang = GetLanguage();
        if (mLanguageTable_6_BanderDaDu != null && mLanguageTable_6_BanderDaDu.Count > 0)
        {
            int index = mLanguageTable_6_BanderDaDu.FindIndex(delegate (Language_BanderDaDuItem bk) { return bk.mID == (int)id; });
            if (index != -1)
            {
                switch (lang)
                {
                    case LanguageType.KEY_EN: return mLanguageTable_6_BanderDaDu[index].enValue;
                    case LanguageType.KEY_TH: return mLanguageTable_6_BanderDaDu[index].thValue;
                    case LanguageType.KEY_IN: return mLanguageTable_6_BanderDaDu[index].inValue;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Looks up mLanguageTable_7_BanderQ, filled from "Language_BanderQ". The first row with a
    /// matching mID wins.
    /// </summary>
    public string GetText(BanderQTextId id)
    {
        LanguageType lang = GetLanguage();
        if (mLanguageTable_7_BanderQ != null && mLanguageTable_7_BanderQ.Count > 0)
        {
            int index = mLanguageTable_7_BanderQ.FindIndex(delegate (Language_BanderQItem bk) { return bk.mID == (int)id; });
            if (index != -1)
            {
                switch (lang)
                {
                    case LanguageType.KEY_EN: return mLanguageTable_7_BanderQ[index].enValue;
                    case LanguageType.KEY_TH: return mLanguageTable_7_BanderQ[index].thValue;
                    case LanguageType.KEY_IN: return mLanguageTable_7_BanderQ[index].inValue;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Looks up mLanguageTable_8_BanderADuQ, filled from "Language_BanderADuQ", with the same
    /// search and null fallback as the other game overloads.
    /// </summary>
    public string GetText(BanderADuQTextId id)
    {
        LanguageType lang = GetLanguage();
        if (mLanguageTable_8_BanderADuQ != null && mLanguageTable_8_BanderADuQ.Count > 0)
        {
            int index = mLanguageTable_8_BanderADuQ.FindIndex(delegate (Language_BanderADuQItem bk) { return bk.mID == (int)id; });
            if (index != -1)
            {
                switch (lang)
                {
                    case LanguageType.KEY_EN: return mLanguageTable_8_BanderADuQ[index].enValue;
                    case LanguageType.KEY_TH: return mLanguageTable_8_BanderADuQ[index].thValue;
                    case LanguageType.KEY_IN: return mLanguageTable_8_BanderADuQ[index].inValue;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Looks up mLanguageTable_9_BanderSK, filled from "Language_BanderSK". The language column is
    /// chosen per call through GetLanguage.
    /// </summary>
    public string GetText(BanderSKTextId id)
    {
        LanguageType lang = GetLanguage();
        if (mLanguageTable_9_BanderSK != null && mLanguageTable_9_BanderSK.Count > 0)
        {
            int index = mLanguageTable_9_BanderSK.FindIndex(delegate (Language_BanderSKItem bk) { return bk.mID == (int)id; });
            if (index != -1)
            {
                switch (lang)
                {
                    case LanguageType.KEY_EN: return mLanguageTable_9_BanderSK[index].enValue;
                    case LanguageType.KEY_TH: return mLanguageTable_9_BanderSK[index].thValue;
                    case LanguageType.KEY_IN: return mLanguageTable_9_BanderSK[index].inValue;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Returns Big2 text from the "Language_Big2" rows, matched by mID, and returns null when the
    /// id is absent.
    /// </summary>
    public string GetText(Big2TextId id)
    {
        LanguageType lang = GetLanguage();
        if (mLanguageTable_10_Big2 != null && mLanguageTable_10_Big2.Count > 0)
        {
            int index = mLanguageTable_10_Big2.FindIndex(delegate (Language_Big2Item bk) { return bk.mID == (int)id; });
            if (index != -1)
            {
                switch (lang)
                {
                    case LanguageType.KEY_EN: return mLanguageTable_10_Big2[index].enValue;
                    case LanguageType.KEY_TH: return mLanguageTable_10_Big2[index].thValue;
                    case LanguageType.KEY_IN: return mLanguageTable_10_Big2[index].inValue;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Returns Five Poker text from mLanguageTable_11_5p. Its rows load late in Init, but any call
    /// made after Init sees them.
    /// </summary>
    public string GetText(FivePokerTextId id)
    {
        LanguageType lang = GetLanguage();
        if (mLanguageTable_11_5p != null && mLanguageTable_11_5p.Count > 0)
        {
            int index = mLanguageTable_11_5p.FindIndex(delegate (Language_5PokerItem bk) { return bk.mID == (int)id; });
            if (index != -1)
            {
                switch (lang)
                {
                    case LanguageType.KEY_EN: return mLanguageTable_11_5p[index].enValue;
                    case LanguageType.KEY_TH: return mLanguageTable_11_5p[index].thValue;
                    case LanguageType.KEY_IN: return mLanguageTable_11_5p[index].inValue;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Returns Lottery text from the "Language_Lottery" rows, with the usual mID match and null
    /// fallback.
    /// </summary>
    public string GetText(LotteryTextId id)
    {
        LanguageType lang = GetLanguage();
        if (mLanguageTable_12_Lottery != null && mLanguageTable_12_Lottery.Count > 0)
        {
            int index = mLanguageTable_12_Lottery.FindIndex(delegate (Language_LotteryItem bk) { return bk.mID == (int)id; });
            if (index != -1)
            {
                switch (lang)
                {
                    case LanguageType.KEY_EN: return mLanguageTable_12_Lottery[index].enValue;
                    case LanguageType.KEY_TH: return mLanguageTable_12_Lottery[index].thValue;
                    case LanguageType.KEY_IN: return mLanguageTable_12_Lottery[index].inValue;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Returns Five Dragons text from mLanguageTable_FiveDragons, filled from
    /// "Language_fivedragon".
    /// </summary>
    public string GetText(FiveDragonTextId id)
    {
        LanguageType lang = GetLanguage();
        if (mLanguageTable_FiveDragons != null && mLanguageTable_FiveDragons.Count > 0)
        {
            int index = mLanguageTable_FiveDragons.FindIndex(delegate (Language_FIVEDRAGONItem bk) { return bk.mID == (int)id; });
            if (index != -1)
            {
                switch (lang)
                {
                    case LanguageType.KEY_EN: return mLanguageTable_FiveDragons[index].enValue;
                    case LanguageType.KEY_TH: return mLanguageTable_FiveDragons[index].thValue;
                    case LanguageType.KEY_IN: return mLanguageTable_FiveDragons[index].inValue;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Returns Cash Cove text from mLanguageTable_CC, filled from "Language_cashcove". It searches
    /// by mID, unlike the positional symbol lookups for the same game.
    /// </summary>
    public string GetText(CashCoveTextId id)
    {
        LanguageType lang = GetLanguage();
        if (mLanguageTable_CC != null && mLanguageTable_CC.Count > 0)
        {
            int index = mLanguageTable_CC.FindIndex(delegate (Language_CASHCOVEItem bk) { return bk.mID == (int)id; });
            if (index != -1)
            {
                switch (lang)
                {
                    case LanguageType.KEY_EN: return mLanguageTable_CC[index].enValue;
                    case LanguageType.KEY_TH: return mLanguageTable_CC[index].thValue;
                    case LanguageType.KEY_IN: return mLanguageTable_CC[index].inValue;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Returns SD Deluxe text from the "Language_sddeluxe" rows, and returns null on an empty table
    /// or a missing id.
    /// </summary>
    public string GetText(SDDeluxeTextId id)
    {
        LanguageType lang = GetLanguage();
        if (mLanguageTable_SDDeluxes != null && mLanguageTable_SDDeluxes.Count > 0)
        {
            int index = mLanguageTable_SDDeluxes.FindIndex(delegate (Language_SDDELUXEItem bk) { return bk.mID == (int)id; });
            if (index != -1)
            {
                switch (lang)
                {
                    case LanguageType.KEY_EN: return mLanguageTable_SDDeluxes[index].enValue;
                    case LanguageType.KEY_TH: return mLanguageTable_SDDeluxes[index].thValue;
                    case LanguageType.KEY_IN: return mLanguageTable_SDDeluxes[index].inValue;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Returns Super Dragon text from mLanguageTable_SuperDragons, filled from
    /// "Language_superdragon".
    /// </summary>
    public string GetText(SuperDragonTextId id)
    {
        LanguageType lang = GetLanguage();
        if (mLanguageTable_SuperDragons != null && mLanguageTable_SuperDragons.Count > 0)
        {
            int index = mLanguageTable_SuperDragons.FindIndex(delegate (Language_SUPERDRAGONItem bk) { return bk.mID == (int)id; });
            if (index != -1)
            {
                switch (lang)
                {
                    case LanguageType.KEY_EN: return mLanguageTable_SuperDragons[index].enValue;
                    case LanguageType.KEY_TH: return mLanguageTable_SuperDragons[index].thValue;
                    case LanguageType.KEY_IN: return mLanguageTable_SuperDragons[index].inValue;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Returns Birds Party text from the "Language_birdsparty" rows, using the same first-match
    /// search and null fallback as the other overloads.
    /// </summary>
    public string GetText(BirdsPartyTextId id)
    {
        LanguageType lang = GetLanguage();
        if (mLanguageTable_BirdsParty != null && mLanguageTable_BirdsParty.Count > 0)
        {
            int index = mLanguageTable_BirdsParty.FindIndex(delegate (Language_BirdsPartyItem bk) { return bk.mID == (int)id; });
            if (index != -1)
            {
                switch (lang)
                {
                    case LanguageType.KEY_EN: return mLanguageTable_BirdsParty[index].enValue;
                    case LanguageType.KEY_TH: return mLanguageTable_BirdsParty[index].thValue;
                    case LanguageType.KEY_IN: return mLanguageTable_BirdsParty[index].inValue;
                }
            }
        }
        return null;
    }
    #endregion

    #region Local
    /// <summary>
    /// Builds a new list from the map's values on each call, in dictionary enumeration order.
    /// Adding or removing entries in the returned list leaves the map unchanged. The list is empty
    /// when Init has not run or when GameRes returned null.
    /// </summary>
    public List<LocalizationItem> GetLocalizationList()
    {
        List<LocalizationItem> items = new List<LocalizationItem>(mLocalizationContentMap.Values);
        return items;
    }
    #endregion

    #region Sound
    /// <summary>
    /// Uses the id as a row position, not as an mID. DominoSoundId value 3 returns the fourth row's
    /// mSoundName when the table has at least four rows. With three rows the test 3 &lt; 3 fails
    /// and the result is "xx".
    /// </summary>
    public string GetSoundName(DominoSoundId id)
    {
        if ((int)id < mSoundInfoTable_1_Domino.Count)
            return mSoundInfoTable_1_Domino[(int)id].mSoundName;

        return "xx";
    }

    /// <summary>
    /// Uses the same positional lookup over the Seven Poker sound rows loaded from "7pokerSound".
    /// </summary>
    public string GetSoundName(SevenPokerSoundId id)
    {
        if ((int)id < mSoundInfoTable_2_7p.Count)
            return mSoundInfoTable_2_7p[(int)id].mSoundName;

        return "xx";
    }

    /// <summary>
    /// Uses the same positional lookup over the "RouletteSound" rows, and returns "xx" when the id
    /// is at or past the row count.
    /// </summary>
    public string GetSoundName(RouletteSoundId id)
    {
        if ((int)id < mSoundInfoTable_3_Roulette.Count)
            return mSoundInfoTable_3_Roulette[(int)id].mSoundName;

        return "xx";
    }

    /// <summary>
    /// Uses the same positional lookup for Oglok, but writes through UnityEngine.Debug.Log on both
    /// a hit and a miss. On a miss the message appends the enum value, which string concatenation
    /// renders as its name.
    /// </summary>
    public string GetSoundName(OglokSoundId id)
    {
        if ((int)id < mSoundInfoTable_4_Oglok.Count)
        {
            UnityEngine.Debug.Log("oglo sound name is " + mSoundInfoTable_4_Oglok[(int)id].mSoundName);
            return mSoundInfoTable_4_Oglok[(int)id].mSoundName;
        }
        UnityEngine.Debug.Log("oglo sound name is have no" + id);
        return "xx";
    }

    /// <summary>
    /// Logs the found Sicbo sound name on a hit only. A miss returns "xx" without logging.
    /// </summary>
    public string GetSoundName(SicboSoundId id)
    {
        if ((int)id < mSoundInfoTable_5_Sicbo.Count)
        {
            UnityEngine.Debug.Log("sicbo sound name is " + mSoundInfoTable_5_Sicbo[(int)id].mSoundName);
            return mSoundInfoTable_5_Sicbo[(int)id].mSoundName;
        }
        return "xx";
    }

    /// <summary>
    /// Performs a positional lookup in mSoundInfoTable_6_BanderDaDu, filled from "BanderDaDuSound".
    /// </summary>
    public string GetSoundName(BanderDaDuSoundId id)
    {
        if ((int)id < mSoundInfoTable_6_BanderDaDu.Count)
            return mSoundInfoTable_6_BanderDaDu[(int)id].mSoundName;

        return "xx";
    }

    /// <summary>
    /// Performs a positional lookup in the "BanderQSound" rows, with "xx" as the fallback.
    /// </summary>
    public string GetSoundName(BanderQSoundId id)
    {
        if ((int)id < mSoundInfoTable_7_BanderQ.Count)
            return mSoundInfoTable_7_BanderQ[(int)id].mSoundName;

        return "xx";
    }

    /// <summary>
    /// Performs a positional lookup in mSoundInfoTable_8_BanderADuQ, so the id value is the row
    /// index.
    /// </summary>
    public string GetSoundName(BanderADuQSoundId id)
    {
        if ((int)id < mSoundInfoTable_8_BanderADuQ.Count)
            return mSoundInfoTable_8_BanderADuQ[(int)id].mSoundName;

        return "xx";
    }

    /// <summary>
    /// Performs a positional lookup in the "BanderSKSound" rows.
    /// </summary>
    public string GetSoundName(BanderSKSoundId id)
    {
        if ((int)id < mSoundInfoTable_9_BanderSK.Count)
            return mSoundInfoTable_9_BanderSK[(int)id].mSoundName;

        return "xx";
    }

    /// <summary>
    /// Performs a positional lookup in mSoundInfoTable_10_Big2, filled from "BigTwoSound".
    /// </summary>
    public string GetSoundName(BigTwoSoundId id)
    {
        if ((int)id < mSoundInfoTable_10_Big2.Count)
            return mSoundInfoTable_10_Big2[(int)id].mSoundName;

        return "xx";
    }

    /// <summary>
    /// Performs a positional lookup in the Five Poker sound rows loaded from "5pokerSound".
    /// </summary>
    public string GetSoundName(FivePokerSoundId id)
    {
        if ((int)id < mSoundInfoTable_11_5p.Count)
            return mSoundInfoTable_11_5p[(int)id].mSoundName;

        return "xx";
    }

    /// <summary>
    /// Performs a positional lookup in mSoundInfoTable_12_Lottery, and returns "xx" past its end.
    /// </summary>
    public string GetSoundName(LotterySoundId id)
    {
        if ((int)id < mSoundInfoTable_12_Lottery.Count)
            return mSoundInfoTable_12_Lottery[(int)id].mSoundName;

        return "xx";
    }

    /// <summary>
    /// The slot-game sound overloads from here through Birds Party are internal, so they are
    /// reachable only within the same assembly. The positional lookup and the "xx" fallback are
    /// unchanged.
    /// </summary>
    internal string GetSoundName(FiveDragonSoundId soundId)
    {
        if ((int)soundId < mSoundInfoTable_FiveDragons.Count)
            return mSoundInfoTable_FiveDragons[(int)soundId].mSoundName;

        return "xx";
    }

    /// <summary>
    /// Performs a positional lookup in the Cash Cove sound rows loaded from "CashCoveSound".
    /// </summary>
    internal string GetSoundName(CashCoveSoundId soundId)
    {
        if ((int)soundId < mSoundInfoTable_CashCove.Count)
            return mSoundInfoTable_CashCove[(int)soundId].mSoundName;

        return "xx";
    }

    /// <summary>
    /// Performs a positional lookup in mSoundInfoTable_SuperDragons, filled from
    /// "SuperDragonSound".
    /// </summary>
    internal string GetSoundName(SuperDragonSoundId soundId)
    {
        if ((int)soundId < mSoundInfoTable_SuperDragons.Count)
            return mSoundInfoTable_SuperDragons[(int)soundId].mSoundName;

        return "xx";
    }

    /// <summary>
    /// Performs a positional lookup in the SD Deluxe sound rows loaded from "SDDeluxeSound".
    /// </summary>
    internal string GetSoundName(SDDeluxeSoundId soundId)
    {
        if ((int)soundId < mSoundInfoTable_SDDeluxes.Count)
            return mSoundInfoTable_SDDeluxes[(int)soundId].mSoundName;

        return "xx";
    }

    /// <summary>
    /// Performs a positional lookup in mSoundInfoTable_BirdsParty, filled from "BirdsPartySound".
    /// </summary>
    internal string GetSoundName(BirdsPartySoundId soundId)
    {
        if ((int)soundId < mSoundInfoTable_BirdsParty.Count)
            return mSoundInfoTable_BirdsParty[(int)soundId].mSoundName;

        return "xx";
    }

    /// <summary>
    /// This overload is public again, unlike the internal slot overloads above it. It reads the
    /// "NostrumGemsSound" rows by position.
    /// </summary>
    public string GetSoundName(NostrumGemsSoundId soundId)
    {
        if ((int)soundId < mSoundInfoTable_NostrumGems.Count)
            return mSoundInfoTable_NostrumGems[(int)soundId].mSoundName;

        return "xx";
    }
    #endregion

    #region Symbols
    /// <summary>
    /// Returns every Five Dragons symbol's mShorthand in table row order, so index i of the result
    /// lines up with DragonSymbolId value i as GetDragonSymbol reads it. An empty table gives an
    /// empty array, not null.
    /// </summary>
    public string[] GetDragonSymbolNames()
    {
        string[] list = new string[mSymbolsTable.Count];
        for (int i = 0; i < list.Length; i++)
        {
            list[i] = mSymbolsTable[i].mShorthand;
        }

        return list;
    }

    /// <summary>
    /// ToArray copies the list into a new array on each call, so resizing or reassigning slots in
    /// the result never changes mSymbolPoolTable.
    /// </summary>
    public FenbeNex.Dragon_SymbolPoolItem[] GetDragonSymbolPool()
    {
        return mSymbolPoolTable.ToArray();
    }

    /// <summary>
    /// Packs one symbol row into a fixed nine-slot array that callers read by position. Slot 0 is
    /// mShorthand, 1 is mIconSprite and 2 is mIconJackpot. Slots 3 to 7 hold mDragonWhite,
    /// mDragonRed, mDragonBlack, mDragonBlue and mDragonYellow, and slot 8 is mSymbols. The method
    /// returns null when the id is at or past the row count.
    /// </summary>
    public string[] GetDragonSymbol(DragonSymbolId id)
    {
        if ((int)id < mSymbolsTable.Count)
        {
            string[] strArr = new string[9];
            strArr[0] = mSymbolsTable[(int)id].mShorthand;
            strArr[1] = mSymbolsTable[(int)id].mIconSprite;
            strArr[2] = mSymbolsTable[(int)id].mIconJackpot;
            strArr[3] = mSymbolsTable[(int)id].mDragonWhite;
            strArr[4] = mSymbolsTable[(int)id].mDragonRed;
            strArr[5] = mSymbolsTable[(int)id].mDragonBlack;
            strArr[6] = mSymbolsTable[(int)id].mDragonBlue;
            strArr[7] = mSymbolsTable[(int)id].mDragonYellow;
            strArr[8] = mSymbolsTable[(int)id].mSymbols;

            return strArr;
        }

        return null;
    }

    /// <summary>
    /// Returns the row count, which equals the length of the array GetDragonSymbolNames returns.
    /// </summary>
    public int GetDragonSymbolCount()
    {
        return this.mSymbolsTable.Count;
    }

    /// <summary>
    /// Returns the stored row object itself, selected by the id's position, rather than a copy. It
    /// returns null when the id is at or past the row count.
    /// </summary>
    public Dragon_ReelProbabilityItem GetDragonProbability(DragonProbabilityId id)
    {
        if ((int)id < mProbabilityTable.Count)
        {
            return mProbabilityTable[(int)id];
        }

        return null;
    }

    /// <summary>
    /// Uses a three-slot layout that differs from the Five Dragons one: 0 is mShorthand, 1 is
    /// mIconSprite and 2 is mSymbols. As a result mSymbols sits at index 2 here but at index 8 in
    /// GetDragonSymbol.
    /// </summary>
    public string[] GetCashCoveSymbol(CashCoveSymbolId id)
    {
        if ((int)id < mSymbolsTable_CC.Count)
        {
            string[] strArr = new string[3];
            strArr[0] = mSymbolsTable_CC[(int)id].mShorthand;
            strArr[1] = mSymbolsTable_CC[(int)id].mIconSprite;
            strArr[2] = mSymbolsTable_CC[(int)id].mSymbols;

            return strArr;
        }

        return null;
    }

    /// <summary>
    /// Serves as the Cash Cove counterpart of GetDragonSymbolNames. Index i of the result matches
    /// CashCoveSymbolId value i in GetCashCoveSymbol.
    /// </summary>
    public string[] GetCashCoveSymbolNames()
    {
        string[] list = new string[mSymbolsTable_CC.Count];
        for (int i = 0; i < list.Length; i++)
        {
            list[i] = mSymbolsTable_CC[i].mShorthand;
        }

        return list;
    }

    /// <summary>
    /// Returns a count that equals the length of the array GetCashCoveSymbolNames returns.
    /// </summary>
    public int GetCashCoveSymbolCount()
    {
        return mSymbolsTable_CC.Count;
    }

    /// <summary>
    /// Performs a positional lookup like GetDragonProbability, but over mProbabilityTable_CC, and
    /// returns null past its end.
    /// </summary>
    public CashCove_ReelProbabilityItem GetCashCoveProbability(CashCoveProbabilityId id)
    {
        if ((int)id < mProbabilityTable_CC.Count)
        {
            return mProbabilityTable_CC[(int)id];
        }

        return null;
    }

    /// <summary>
    /// Takes a raw int position rather than an id enum, and returns null when prob is at or past
    /// the row count.
    /// </summary>
    public NostrumGems_ReelProbabilityItem GetNostrumGemsProbability(int prob)
    {
        if (prob < mProbabilityTable_NostrumGems.Count)
        {
            return mProbabilityTable_NostrumGems[prob];
        }
        return null;
    }
    #endregion
}
