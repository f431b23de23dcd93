/*
 * Provides localized text, sound names and slot tables for the FiveDragonNew game. Init loads five
 * static tables through GameRes (language, sound, symbol, symbol pool and reel probability) and
 * caches each one as a list. Every getter reads only from these lists, so Init must run first.
 * Before it does, GetText returns an empty string, GetSoundName returns "xx", and the symbol and
 * reel lookups return null or empty results. Text is found by searching for a matching mID.
 * Sounds, symbols and reel probabilities are indexed by list position.
 */
using FenbeNex;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using static LoginManager;
using LanguageOnKey = LanguageType;
using SymbleName = Game17New.SymbolKey;
using FreeTime = Game17New.ReelProbabilityKey;
using Debug = UnityEngine.Debug;

internal class Game17NewManager : LocManagerBase
{
    #region 共通

    /// <summary>
    /// Searches the language rows linearly for the first one whose mID equals key. Only English,
    /// Thai and the IN language have columns. Any other language, or a key with no matching row,
    /// returns an empty string.
    /// </summary>
    internal override string GetText(int key, LanguageOnKey language)
    {

        int _index = _Language_FIVEDRAGONNEWs.FindIndex(a => a.mID == key);
        if(_index != -1)
        {
            switch (language)
            {
                case LanguageOnKey.KEY_EN:
                    return _Language_FIVEDRAGONNEWs[_index].enValue;
                case LanguageOnKey.KEY_TH:
                    return _Language_FIVEDRAGONNEWs[_index].thValue;
                case LanguageOnKey.KEY_IN:
                    return _Language_FIVEDRAGONNEWs[_index].inValue;
                default:
                    break;
            }
        }

        return string.Empty;
    }

    #endregion
    internal override GameDefine.GameEnum GetGameName() { return GameDefine.GameEnum.FiveDragonNew; }
    internal override void Init()
    {
        //Common
        RenteZo<GameRes>.GetInstance().LoadStaticSettingData<FenbeNex.Language_FIVEDRAGONNEW, FenbeNex.Language_FIVEDRAGONNEWItem>("Language_fivedragonnew", false);
        // Each table is loaded by name before its rows are fetched, and the fetched list replaces
        // the empty default list in the field.
        _Language_FIVEDRAGONNEWs = RenteZo<GameRes>.GetInstance().GetStaticSettingDatas<FenbeNex.Language_FIVEDRAGONNEWItem>();

        RenteZo<GameRes>.GetInstance().LoadStaticSettingData<FenbeNex.Sound_FiveDragonNew, FenbeNex.Sound_FiveDragonNewItem>("5DragonNewSound", false);
        _Sound_FiveDragonNew_Datas = RenteZo<GameRes>.GetInstance().GetStaticSettingDatas<FenbeNex.Sound_FiveDragonNewItem>();

        RenteZo<GameRes>.GetInstance().LoadStaticSettingData<FenbeNex.Dragon_SymbolNew, FenbeNex.Dragon_SymbolNewItem>("DragonNewSymbols", false);
        _Dragon_SymbolNewDatas = RenteZo<GameRes>.GetInstance().GetStaticSettingDatas<FenbeNex.Dragon_SymbolNewItem>();
        
        RenteZo<GameRes>.GetInstance().LoadStaticSettingData<FenbeNex.Dragon_SymbolPoolNew, FenbeNex.Dragon_SymbolPoolNewItem>("DragonNewSymbolPool", false);
        _Dragon_SymbolPoolNewDatas = RenteZo<GameRes>.GetInstance().GetStaticSettingDatas<FenbeNex.Dragon_SymbolPoolNewItem>();
        
        RenteZo<GameRes>.GetInstance().LoadStaticSettingData<FenbeNex.Dragon_ReelProbabilityNew, FenbeNex.Dragon_ReelProbabilityNewItem>("DragonNewReelProbability", false);
        _Dragon_ReelProbabilityNewDatas = RenteZo<GameRes>.GetInstance().GetStaticSettingDatas<FenbeNex.Dragon_ReelProbabilityNewItem>();


    }

    List<FenbeNex.Language_FIVEDRAGONNEWItem> _Language_FIVEDRAGONNEWs = new List<FenbeNex.Language_FIVEDRAGONNEWItem>();

    /// <summary>
    /// The key is a row position, not an id. Any key at or beyond the row count returns the
    /// placeholder "xx" instead of throwing.
    /// </summary>
    internal override string GetSoundName(int key)
    { 
        if (key < _Sound_FiveDragonNew_Datas.Count)
            return _Sound_FiveDragonNew_Datas[key].mSoundName;

        return "xx";
    }

    #region fivedragonnew

    List<FenbeNex.Sound_FiveDragonNewItem> _Sound_FiveDragonNew_Datas = new List<FenbeNex.Sound_FiveDragonNewItem>();

    #endregion



    List<FenbeNex.Dragon_SymbolNewItem> _Dragon_SymbolNewDatas = new List<FenbeNex.Dragon_SymbolNewItem>();
    /// <summary>
    /// Returns one shorthand per symbol row, in table order, so array index i matches symbol row i.
    /// </summary>
    public string[] GetSymbolDatasShunhand()
    {
        string[] shunhands = new string[_Dragon_SymbolNewDatas.Count];
        for (int i = 0; i < shunhands.Length; ++i)
        {
            shunhands[i] = _Dragon_SymbolNewDatas[i].mShorthand;
        }

        return shunhands;
    }

    /// <summary>
    /// The enum value is used as the row position. The nine strings come in a fixed order:
    /// shorthand, icon sprite, jackpot icon, the white, red, black, blue and yellow dragon fields,
    /// and symbols. An enum value past the last row returns null.
    /// </summary>
    public string[] GetSymbolDatas(SymbleName symbolName)
    {
        int iIndex = (int)symbolName;
        if (iIndex < _Dragon_SymbolNewDatas.Count)
        {
            string[] datas = new string[9];
            datas[0] = _Dragon_SymbolNewDatas[(int)symbolName].mShorthand;
            datas[1] = _Dragon_SymbolNewDatas[(int)symbolName].mIconSprite;
            datas[2] = _Dragon_SymbolNewDatas[(int)symbolName].mIconJackpot;
            datas[3] = _Dragon_SymbolNewDatas[(int)symbolName].mDragonWhite;
            datas[4] = _Dragon_SymbolNewDatas[(int)symbolName].mDragonRed;
            datas[5] = _Dragon_SymbolNewDatas[(int)symbolName].mDragonBlack;
            datas[6] = _Dragon_SymbolNewDatas[(int)symbolName].mDragonBlue;
            datas[7] = _Dragon_SymbolNewDatas[(int)symbolName].mDragonYellow;
            datas[8] = _Dragon_SymbolNewDatas[(int)symbolName].mSymbols;

            return datas;
        }
        return null;
    }

    public int GetSymbolDatasCount()
    {
        return _Dragon_SymbolNewDatas.Count;
    }

    List<FenbeNex.Dragon_SymbolPoolNewItem> _Dragon_SymbolPoolNewDatas = new List<FenbeNex.Dragon_SymbolPoolNewItem>();
    //卷軸池表
    public FenbeNex.Dragon_SymbolPoolNewItem[] GetSymbolPoolDatas()
    {
        // ToArray builds a new array on each call, so callers can reorder it without touching the
        // cache. The item objects themselves are shared.
        return _Dragon_SymbolPoolNewDatas.ToArray();
    }

    List<FenbeNex.Dragon_ReelProbabilityNewItem> _Dragon_ReelProbabilityNewDatas = new List<FenbeNex.Dragon_ReelProbabilityNewItem>();

    //free game 卷軸機率表
    public FenbeNex.Dragon_ReelProbabilityNewItem GetReelProbabilityDatasByFreeGameMax(FreeTime freeTime)
    {
        // The free-time enum value selects the row by position. A value past the end returns null
        // rather than throwing.
        if ((int)freeTime < _Dragon_ReelProbabilityNewDatas.Count)
            return _Dragon_ReelProbabilityNewDatas[(int)freeTime];

        return null;
    }

    
} 
