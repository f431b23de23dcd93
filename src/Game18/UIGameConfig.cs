using System;

namespace Game18
{
    /// <summary>
    /// The Cash Cove table's timings, in seconds, and its rounding of coin amounts.
    /// </summary>
    internal static class UIGameConfig
    {
        /// <summary>A start request unanswered this long no longer holds back the next one.</summary>
        internal static readonly float fWaitSeverGameStartMSGReceverTime = 5f;

        /// <summary>Pause between an auto spin's settlement and the next spin.</summary>
        internal static readonly float fAutoNextDelayTime = 1f;

        internal static readonly float fFreeGameTriggerSceneChoseFrameShowTime = 0.5f;

        internal static readonly float fFreeGameTriggerSceneStopTime = 1f;

        internal static readonly float fFreeGameTriggerSceneBlackFade = 0.5f;

        /// <summary>How long the free game's total win stays up before the main game comes back.</summary>
        internal static readonly float fFreeGameWinShowTime = 3f;

        /// <summary>
        /// The whole coins below a value: 12.9 gives 12.
        /// </summary>
        internal static long RoundDown(double value)
        {
            return (long)Math.Floor(value);
        }
    }
}
