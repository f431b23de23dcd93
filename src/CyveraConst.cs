/// <summary>
/// The slot lobby's switches and names: which version of the five dragons and of Cash Cove it
/// offers, the games' download names, and the slot items' game ids.
/// </summary>
internal static class CyveraConst
{
    // Which five dragons the slot lobby opens: the new one (Game17New), or with this off the old
    // one (Evrolia); a build holds one of them in its scene "17". The old Cash Cove is the one built.
    internal static bool NewVersionFourDragon = true;
    internal static readonly bool NewVersionCashCove = false;

    internal static readonly string FiveDragonGameName = SlotMachineItemTypes.SlotMachine.ToString();
    internal static readonly string NostrumGemsGameName = SlotMachineItemTypes.NostrumGems.ToString();

    /// <summary>
    /// A slot item's game id (a slot item is named after its number); the new versions are the
    /// old ids plus 1000.
    /// </summary>
    internal enum SlotMachineItemTypes
    {
        SlotMachine = 17,
        CashCove = 18,
        SuperDragon = 19,
        SuperDragonDeluxe = 20,
        BirdsParty = 21,
        NostrumGems = 25,
        FiveDragonNew = 1017,
        CashCoveNew = 1018,
    }
}
