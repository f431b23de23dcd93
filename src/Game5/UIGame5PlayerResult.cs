/*
 * Shows one player's win effects in the Game5 results: a win banner, a background light, a
 * particle effect and an optional special-hand label chosen from a set of images. ShowWinByCode
 * and ShowWinByRank turn a numeric hand code into localized hand text, while ShowWinState and
 * ShowWinStateAlt take that text directly. Every one of them passes the text to UpdateWinTextImg,
 * which matches it against localized strings to pick one image and then calls PlayWinSound.
 * HideWinEffects and ResetWinEffects switch everything off, including the particles, which only
 * ShowWinByCode and ShowWinByRank start. The static helpers map pot-result codes 1 to 7 to fixed
 * English labels.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Game5
{
    public class UIGame5PlayerResult : MonoBehaviour
    {
        /// <summary>
        /// Labels returned by GetWinTypeName and GetWinTypeByRank; these are literal English
        /// strings and do not go through LocManager.
        /// </summary>
        public const string TYPE_WIN_SINGLE = "Winner";
        public const string TYPE_WIN_SPLIT_POT = "Split Pot Winner";
        public const string TYPE_WIN_BIG_CHIP = "Big Chip Winner";
        public const string TYPE_WIN_SIDE_POT = "Side Pot Winner";
        public const string TYPE_WIN_SPLIT_SIDE_POT = "Split Side Pot Winner";
        public const string TYPE_WIN_MAIN = "Main Pot Winner";
        public const string TYPE_WIN_SPLIT_MAIN_POT = "Split Main Pot Winner";

        private int mOriginalWinTextSize = -1;
        private int mOriginalSpecialWinTextSize = -1;

        /// <summary>
        /// Slot order is fixed by UpdateWinTextImg: 0 for the QIUQIU text, 1 for BIG_SERIES, 2 for
        /// SMALL_SERIES, 3 for TWIN_SERIES and 4 for SIX_GOD, so a match reads an index up to 4 and
        /// the array needs five entries.
        /// </summary>
        [SerializeField]
        private Image[] mWinTextImg;
        
        [SerializeField]
        private GameObject mWinTextGameObject,mWinParticale;
        
        [SerializeField]
        private GameObject mSpecialWinTextGo;

        [SerializeField]
        private GameObject mLightBgGo;

        /// <summary>
        /// Shows at most one special-hand image for the given localized text and plays its sound;
        /// when mSpecialWinTextGo is unassigned, no image changes and no sound plays.
        /// </summary>
        private void UpdateWinTextImg(string type)
        {
            if (!string.IsNullOrEmpty(type))
            {
                if (mSpecialWinTextGo != null)
                {
                    mSpecialWinTextGo.SetActive(true);
                    // Every slot is hidden first, so only the matched image shows; text that
                    // matches none leaves the container active with no image visible.
                    for (int i = 0; i < mWinTextImg.Length; i++)
                    {
                        mWinTextImg[i].gameObject.SetActive(false);
                    }

                    // The comparison is against the text LocManager returns for the current
                    // language, so callers must pass that exact string; a key or a raw code never
                    // matches.
                    if (type == RenteZo<LocManager>.GetInstance().GetText(DominoTextId.KEY_GAME5_WIN_TYPE_QIUQIU))
                    {
                        mWinTextImg[0].gameObject.SetActive(true);

                    }
                    else if (type == RenteZo<LocManager>.GetInstance().GetText(DominoTextId.KEY_GAME5_WIN_TYPE_BIG_SERIES))
                    {
                        mWinTextImg[1].gameObject.SetActive(true);

                    }
                    else if (type == RenteZo<LocManager>.GetInstance().GetText(DominoTextId.KEY_GAME5_WIN_TYPE_SMALL_SERIES))
                    {
                        mWinTextImg[2].gameObject.SetActive(true);
                    }
                    else if (type == RenteZo<LocManager>.GetInstance().GetText(DominoTextId.KEY_GAME5_WIN_TYPE_TWIN_SERIES))
                    {
                        mWinTextImg[3].gameObject.SetActive(true);
                    }
                else if (type == RenteZo<LocManager>.GetInstance().GetText(DominoTextId.KEY_GAME5_WIN_TYPE_SIX_GOD))
                    {
                        mWinTextImg[4].gameObject.SetActive(true);
                    }

                    // Runs after the image choice; the QIUQIU text gets an image here but
                    // PlayWinSound has no branch for it, so it plays no sound.
                    PlayWinSound(type);
                }
            }
            else
            {
                // Null or empty text hides the special label and plays no sound.
                if (mSpecialWinTextGo != null)
                {
                    mSpecialWinTextGo.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Shows or hides the banner, light and special label from ready-made text; it never starts
        /// or stops the particles. The label is updated before the banner and light are switched
        /// on.
        /// </summary>
        public void ShowWinState(bool isShow, string specialWinText = null)
        {
            if (isShow)
            {
                UpdateWinTextImg(specialWinText);
                if (mWinTextGameObject != null)
                {
                    mWinTextGameObject.SetActive(true);
                }
                if (mLightBgGo != null)
                {
                    mLightBgGo.SetActive(true);
                }
            }
            else
            {
                if (mWinTextGameObject != null)
                {
                    mWinTextGameObject.SetActive(false);
                }
                if (mLightBgGo != null)
                {
                    mLightBgGo.SetActive(false);
                }
                if (mSpecialWinTextGo != null)
                {
                    mSpecialWinTextGo.SetActive(false);
                }
            }

          
        }

        /// <summary>
        /// Turns off every effect this component owns, stopping the particles before their object
        /// is deactivated.
        /// </summary>
        public void HideWinEffects()
        {
            if (mWinTextGameObject != null)
            {
                mWinTextGameObject.SetActive(false);
            }
            if (mLightBgGo != null)
            {
                mLightBgGo.SetActive(false);
            }
            if (mWinParticale != null)
            {
                // Expects a ParticleSystem on mWinParticale, since the result of GetComponent is
                // used without a check.
                mWinParticale.GetComponent<ParticleSystem>().Stop();
                mWinParticale.SetActive(false);
            }
            if (mSpecialWinTextGo != null)
            {
                mSpecialWinTextGo.SetActive(false);
            }
        }

        //清除所有牌局牌面玩家的局效果
        public void ResetWinEffects()
        {
            // Performs the same steps in the same order as HideWinEffects.
            if (mWinTextGameObject != null)
            {
                mWinTextGameObject.SetActive(false);
            }
            if (mLightBgGo != null)
            {
                mLightBgGo.SetActive(false);
            }
            if (mWinParticale != null)
            {
                mWinParticale.GetComponent<ParticleSystem>().Stop();
                mWinParticale.SetActive(false);
            }
            if (mSpecialWinTextGo != null)
            {
                mSpecialWinTextGo.SetActive(false);
            }
        }

        void Start()
        {
        }


        /// <summary>
        /// Shows the banner, light and particles, and picks the special label from a hand code.
        /// specialWinText is not read; the label comes only from particaleType.
        /// </summary>
        public void ShowWinByCode(int particaleType, string specialWinText = null)
        {
            if (mWinTextGameObject != null)
            {
                mWinTextGameObject.SetActive(true);
            }
            if (mLightBgGo != null)
            {
                mLightBgGo.SetActive(true);
            }
            string text = string.Empty;
            // Example: particaleType 3 gives the SMALL_SERIES text, so UpdateWinTextImg shows
            // mWinTextImg[2] and the small-series sound plays.
            switch (particaleType)
            {
                case 2:
                    //大系列
                    text = RenteZo<LocManager>.GetInstance().GetText(DominoTextId.KEY_GAME5_WIN_TYPE_BIG_SERIES);
                    break;
                case 3:
                    //小系列
                    text = RenteZo<LocManager>.GetInstance().GetText(DominoTextId.KEY_GAME5_WIN_TYPE_SMALL_SERIES);
                    break;
                case 4:
                    //双系列
                    text = RenteZo<LocManager>.GetInstance().GetText(DominoTextId.KEY_GAME5_WIN_TYPE_TWIN_SERIES);
                    break;
                case 5:
                    //至尊六边
                    text = RenteZo<LocManager>.GetInstance().GetText(DominoTextId.KEY_GAME5_WIN_TYPE_SIX_GOD);
                    break;
                // Any other code, including 0, 1 and 6, gives empty text, which hides the special
                // label; the banner, light and particles still show.
                default:
                    text = string.Empty;
                    break;
            }

            UpdateWinTextImg(text);

            // Activation comes before Play, so the particle system starts on an active object.
            if (mWinParticale != null)
            {
                mWinParticale.SetActive(true);

                ParticleSystem ps = mWinParticale.GetComponent<ParticleSystem>();
                if (ps != null)
                {
                    ps.Play();
                }
            }
        }

        #region PlayDominoResArkSign

        private void OnEnable()
        {
          
        }

        /// <summary>
        /// Maps a pot-result code to its label: 1 single, 2 split pot, 3 big chip, 4 side pot, 5
        /// split side pot, 6 main, 7 split main. For example, 4 gives "Side Pot Winner".
        /// </summary>
        public static string GetWinTypeName(int type)
        {
            if (type == 7)
            {
                return UIGame5PlayerResult.TYPE_WIN_SPLIT_MAIN_POT;
            }
            else if (type == 6)
            {
                return UIGame5PlayerResult.TYPE_WIN_MAIN;
            }
            else if (type == 5)
            {
                return UIGame5PlayerResult.TYPE_WIN_SPLIT_SIDE_POT;
            }
            else if (type == 4)
            {
                return UIGame5PlayerResult.TYPE_WIN_SIDE_POT;
            }
            else if (type == 3)
            {
                return UIGame5PlayerResult.TYPE_WIN_BIG_CHIP;
            }
            else if (type == 2)
            {
                return UIGame5PlayerResult.TYPE_WIN_SPLIT_POT;
            }
            else if (type == 1)
            {
                return UIGame5PlayerResult.TYPE_WIN_SINGLE;
            }
            // Every code outside 1 to 7, including 0 and negatives, falls back to the
            // single-winner label.
            return UIGame5PlayerResult.TYPE_WIN_SINGLE;
        }

        /// <summary>
        /// Uses the same code-to-label mapping as GetWinTypeName, with the same fallback.
        /// </summary>
        public static string GetWinTypeByRank(int type)
        {
            if (type == 7)
            {
                return UIGame5PlayerResult.TYPE_WIN_SPLIT_MAIN_POT;
            }
            else if (type == 6)
            {
                return UIGame5PlayerResult.TYPE_WIN_MAIN;
            }
            else if (type == 5)
            {
                return UIGame5PlayerResult.TYPE_WIN_SPLIT_SIDE_POT;
            }
            else if (type == 4)
            {
                return UIGame5PlayerResult.TYPE_WIN_SIDE_POT;
            }
            else if (type == 3)
            {
                return UIGame5PlayerResult.TYPE_WIN_BIG_CHIP;
            }
            else if (type == 2)
            {
                return UIGame5PlayerResult.TYPE_WIN_SPLIT_POT;
            }
            else if (type == 1)
            {
                return UIGame5PlayerResult.TYPE_WIN_SINGLE;
            }
            return UIGame5PlayerResult.TYPE_WIN_SINGLE;
        }

        /// <summary>
        /// Chooses the effect sound by comparing against the same localized texts as
        /// UpdateWinTextImg; text that matches none of the four branches plays nothing.
        /// </summary>
        private void PlayWinSound(string type)
        {
            if (type == RenteZo<LocManager>.GetInstance().GetText(DominoTextId.KEY_GAME5_WIN_TYPE_SMALL_SERIES))
            {
                RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_SMALL_SERIES));
            }
            else if (type == RenteZo<LocManager>.GetInstance().GetText(DominoTextId.KEY_GAME5_WIN_TYPE_BIG_SERIES))
            {
                RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_BI_SERIES));
            }
            else if (type == RenteZo<LocManager>.GetInstance().GetText(DominoTextId.KEY_GAME5_WIN_TYPE_TWIN_SERIES))
            {
                RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_TWIN_SERIES));
            }
            else if (type == RenteZo<LocManager>.GetInstance().GetText(DominoTextId.KEY_GAME5_WIN_TYPE_SIX_GOD))
            {
                RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_SIX_GOD));
            }
        }

        #endregion

        /// <summary>
        /// After this, the null checks in the show and hide methods skip these four objects;
        /// mWinTextImg keeps its reference.
        /// </summary>
        private void OnDestroy()
        {
            mWinTextGameObject = null;
            mLightBgGo = null;
            mWinParticale = null;
            mSpecialWinTextGo = null;
        }

        /// <summary>
        /// Does the same steps as ShowWinByCode: codes 2 to 5 select a special label and every call
        /// starts the banner, light and particles.
        /// </summary>
        public void ShowWinByRank(int particaleType, string specialWinText = null)
        {
            if (mWinTextGameObject != null)
            {
                mWinTextGameObject.SetActive(true);
            }
            if (mLightBgGo != null)
            {
                mLightBgGo.SetActive(true);
            }
            string text = string.Empty;
            switch (particaleType)
            {
                case 2:
                    //大系列
                    text = RenteZo<LocManager>.GetInstance().GetText(DominoTextId.KEY_GAME5_WIN_TYPE_BIG_SERIES);
                    break;
                case 3:
                    //小系列
                    text = RenteZo<LocManager>.GetInstance().GetText(DominoTextId.KEY_GAME5_WIN_TYPE_SMALL_SERIES);
                    break;
                case 4:
                    //双系列
                    text = RenteZo<LocManager>.GetInstance().GetText(DominoTextId.KEY_GAME5_WIN_TYPE_TWIN_SERIES);
                    break;
                case 5:
                    //至尊六边
                    text = RenteZo<LocManager>.GetInstance().GetText(DominoTextId.KEY_GAME5_WIN_TYPE_SIX_GOD);
                   break;
                default:
                    text = string.Empty;
                    break;
            }

            UpdateWinTextImg(text);

            if (mWinParticale != null)
            {
                mWinParticale.SetActive(true);

                ParticleSystem ps = mWinParticale.GetComponent<ParticleSystem>();
                if (ps != null)
                {
                    ps.Play();
                }
            }
        }

        /// <summary>
        /// Follows the same steps as ShowWinState, leaving the particles untouched.
        /// </summary>
        public void ShowWinStateAlt(bool isShow, string specialWinText = null)
        {
            if (isShow)
            {
                UpdateWinTextImg(specialWinText);
                if (mWinTextGameObject != null)
                {
                    mWinTextGameObject.SetActive(true);
                }
                if (mLightBgGo != null)
                {
                    mLightBgGo.SetActive(true);
                }
            }
            else
            {
                if (mWinTextGameObject != null)
                {
                    mWinTextGameObject.SetActive(false);
                }
                if (mLightBgGo != null)
                {
                    mLightBgGo.SetActive(false);
                }
                if (mSpecialWinTextGo != null)
                {
                    mSpecialWinTextGo.SetActive(false);
                }
            }
        }

        private void OnDisable()
        {
        }
    }
}
