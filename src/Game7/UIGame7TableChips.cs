/*
 * Hosts one of three betting table layouts (24, 36 or 50) and forwards bet counts, highlights, bet
 * status and clearing to the layout that Init picks. The picked layout is stored in
 * CurTableChipsItem, which only Init assigns, so the other public methods rely on Init having run
 * first. TableTo3D uses DOTween to move a horizontal and a vertical table image, together with the
 * layout's matching rects, between a flat pose and a 3D pose taken from UIGame7Config, and it
 * switches the frame, shadow and mask objects to match. GetChipsImg maps a bet total to a chip
 * sprite by bracketing it against UIGame7Root's blind list. Number and extern clicks from the
 * layout are range-checked and then sent to UIGame7Root.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace Game7
{
    public class UIGame7TableChips : MonoBehaviour
    {
        /// <summary>
        /// Shown while the table is flat and hidden in the 3D pose, either at once or when the
        /// transition finishes.
        /// </summary>
        [SerializeField]
        private GameObject mTableMaskGo;

        /// <summary>
        /// The horizontal and vertical frames are shown only in the 3D pose, and Init picks their
        /// border sprite from the table type.
        /// </summary>
        [SerializeField]
        private GameObject mTableFrameGoH;
        [SerializeField]
        private GameObject mTableFrameGoV;
        /// <summary>
        /// Shown only in the 3D pose, but for T36 tables Init disables its Image component, so it
        /// stays invisible even while active.
        /// </summary>
        [SerializeField]
        private GameObject mTableShaodwGo;

        //表
        [SerializeField]
        private UIGame7TableChipsItem mTableChipsItem24;
        /// <summary>
        /// The three layouts are alternatives: Init activates the one matching the table type and
        /// deactivates the other two.
        /// </summary>
        [SerializeField]
        private UIGame7TableChipsItem mTableChipsItem36;
        [SerializeField]
        private UIGame7TableChipsItem mTableChipsItem50;

        [SerializeField]
        private RectTransform mTableImgH;

        /// <summary>
        /// In TableTo3D the vertical image and rect get a zero rotation in both poses, so they only
        /// move and scale.
        /// </summary>
        [SerializeField]
        private RectTransform mTableImgV;

        [SerializeField]
        private GameObject mHighLightGo;

        /// <summary>
        /// Order matters: index 0 is the zero-bet and no-blind-list chip, the last index is the
        /// chip for amounts below the smallest blind or for a current chip missing from the list,
        /// and the indices in between follow the blind brackets.
        /// </summary>
        [SerializeField]
        private Sprite[] mChipsSprite;

        /// <summary>
        /// Returned by GetChipsImg whenever isErrorBet is set, before any other check.
        /// </summary>
        [SerializeField]
        private Sprite mErrorBetSprite;

        [SerializeField]
        private Sprite mBlueBkgSprite;

        [SerializeField]
        private Sprite mBorderFullSprite;

        /// <summary>
        /// Torn borders replace mBorderFullSprite on both frames only for T36 tables.
        /// </summary>
        [SerializeField]
        private Sprite mBorderTornHSprite;

        [SerializeField]
        private Sprite mBorderTornVSprite;

        /// <summary>
        /// Each tweener array holds the move, rotate and scale tweens, in that order, for one rect,
        /// so that StopTween can kill a transition that is still running.
        /// </summary>
        private DG.Tweening.Tweener[] TableTweenersH = new DG.Tweening.Tweener[3];

        private DG.Tweening.Tweener[] TableTweenersV = new DG.Tweening.Tweener[3];

        private DG.Tweening.Tweener[] TableChipsTweenersH = new DG.Tweening.Tweener[3];

        private DG.Tweening.Tweener[] TableChipsTweenersV = new DG.Tweening.Tweener[3];

        /// <summary>
        /// Assigned only in Init; every forwarding method dereferences it.
        /// </summary>
        private UIGame7TableChipsItem CurTableChipsItem;

        /// <summary>
        /// 设置一路下注
        /// </summary>
        /// <param name="index"></param>
        /// <param name="curplayercount"></param>
        /// <param name="curbankercount"></param>
        /// <param name="sumbet"></param>
        /// <param name="bSelf"></param>
        public void SetOneBet(int index, long curplayercount, long curbankercount, long sumbet, bool bSelf = false)
        {
            CurTableChipsItem.SetOneBetCount(index, curplayercount, curbankercount, sumbet, bSelf);
        }
        public void StartBet()
        {
            CurTableChipsItem.SetBetStatus(true);
        }

        /// <summary>
        /// 表台过渡动画
        /// </summary>
        /// <param name="rect"></param>
        /// <param name="vTarget"></param>
        /// <param name="vrTarget"></param>
        /// <param name="sTarget"></param>
        /// <param name="tweeners"></param>
        /// <param name="bTween"></param>
        private void TableTo3DTween(RectTransform rect, Vector2 vTarget,
            Vector3 vrTarget, Vector3 sTarget, DG.Tweening.Tweener[] tweeners, bool bTween)
        {
            // With tweening, three tweens run over UIGame7Config.TweenTime and are stored in the
            // caller's array; without it, the same targets are applied at once, with vrTarget read
            // as Euler angles.
            if (bTween)
            {
                tweeners[0] = rect.DOLocalMove(vTarget, UIGame7Config.TweenTime);
                tweeners[1] = rect.DOLocalRotate(vrTarget, UIGame7Config.TweenTime);
                tweeners[2] = rect.DOScale(sTarget, UIGame7Config.TweenTime);
            }
            else
            {
                rect.localPosition = vTarget;
                rect.localRotation = Quaternion.Euler(vrTarget.x, vrTarget.y, vrTarget.z);
                rect.localScale = sTarget;
            }
        }


        public void HideTableMask()
        {
            mTableMaskGo.SetActive(false);
        }

        public void ShowTableMask()
        {
            mTableMaskGo.SetActive(true);
        }

        void Start()
        {
        }



        public Sprite GetBlueSprite()
        {
            return mBlueBkgSprite;
        }

        /// <summary>
        /// Drops the component's references to scene objects, sprites and tweener arrays.
        /// </summary>
        void OnDestroy()
        {
            mTableChipsItem24 = null;
            mTableChipsItem36 = null;
            mTableChipsItem50 = null;
            mTableImgH = null;
            mTableImgV = null;
            mChipsSprite = null;
            mErrorBetSprite = null;
            CurTableChipsItem = null;
            TableTweenersH = null;
            TableTweenersV = null;
            TableChipsTweenersH = null;
            TableChipsTweenersV = null;
            mHighLightGo = null;
            mTableMaskGo = null;
            mTableFrameGoH = null;
            mTableFrameGoV = null;
            mTableShaodwGo = null;
        }

        /// <summary>
        /// 取消所有的高亮显示
        /// </summary>
        public void RemoveHighLight()
        {
            CurTableChipsItem.RemoveAllHighLight();
        }

        public void RemoveAllBlueImg()
        {
            CurTableChipsItem.RemoveAllBlueImg();
        }

        /// <summary>
        /// 设置高亮显示
        /// </summary>
        /// <param name="index"></param>
        public void SetValueHighLight(int index)
        {
            // The shared highlight object is handed to the layout, which places it for the given
            // index.
            CurTableChipsItem.SetHighLightImage(mHighLightGo, index, true);
        }

        /// <summary>
        /// 表台到3d动画或者还原动画
        /// </summary>
        /// <param name="isTo3d"></param>
        /// <param name="bTween"></param>
        public void TableTo3D(bool isTo3d, bool bTween)
        {
            // Running tweens are killed first so that a new transition does not compete with an
            // unfinished one; with Kill(false) the rects stay where they are instead of jumping to
            // the old end pose.
            StopTween();

            Vector2 tFinalPos;
            // tRotFinal is a Vector2 that is passed where a Vector3 is expected, so the rotation
            // target always has z = 0.
            Vector2 vPosFinal, tRotFinal;
            Vector3 tScaleH, tScaleV;
            

            // The flat pose is zero position, zero rotation and unit scale for both the images and
            // the layout rects.
            tFinalPos = isTo3d ? UIGame7Config.Table3DPositionH : Vector2.zero;
            vPosFinal = isTo3d ? UIGame7Config.Table3DPositionV : Vector2.zero;
            tRotFinal = isTo3d ? UIGame7Config.Table3DRotationH : Vector2.zero;
            tScaleH = isTo3d ? UIGame7Config.Table3DScaleH : Vector3.one;
            tScaleV = isTo3d ? UIGame7Config.Table3DScaleV : Vector3.one;

            TableTo3DTween(mTableImgH, tFinalPos, tRotFinal, tScaleH, TableTweenersH, bTween);
            TableTo3DTween(CurTableChipsItem.GetHorizontalRect(), tFinalPos, tRotFinal, tScaleH, TableChipsTweenersH, bTween);
            TableTo3DTween(mTableImgV, vPosFinal, Vector3.zero, tScaleV, TableTweenersV, bTween);
            TableTo3DTween(CurTableChipsItem.GetVerticalRect(), vPosFinal, Vector3.zero, tScaleV, TableChipsTweenersV, bTween);

            // Every tween shares TweenTime, so the completion handler hooked to the vertical
            // rect's scale tween makes the toggles happen as the whole transition ends; for
            // example, when going to 3D the frames and shadow appear and the mask hides only after
            // the animation.
            if (bTween)
            {
                TableChipsTweenersV[2].OnComplete(() =>
                {
                    mTableFrameGoH.gameObject.SetActive(isTo3d);
                    mTableFrameGoV.gameObject.SetActive(isTo3d);
                    mTableShaodwGo.gameObject.SetActive(isTo3d);
                    mTableMaskGo.gameObject.SetActive(!isTo3d);
                });
            }
            else
            {
                mTableFrameGoH.gameObject.SetActive(isTo3d);
                mTableFrameGoV.gameObject.SetActive(isTo3d);
                mTableShaodwGo.gameObject.SetActive(isTo3d);
                mTableMaskGo.gameObject.SetActive(!isTo3d);
            }

            // Called at once in both modes rather than waiting for the tweens.
            CurTableChipsItem.Set3DSpecialTransform(isTo3d);
        }

        /// <summary>
        /// 更改显示的筹码
        /// </summary>
        /// <param name="playerlocalcount"></param>
        /// <param name="bankerlocalcount"></param>
        /// <param name="img"></param>
        /// <param name="isErrorBet"></param>
        public Sprite GetChipsImg(long playerlocalcount, long bankerlocalcount, Image img, bool isErrorBet = false)
        {
            if (isErrorBet)
            {
                return mErrorBetSprite;
            }
            int paramGold = 0;
            for (int i = 0; i < mChipsSprite.Length; i++)
            {
                if (img.sprite == mChipsSprite[i])
                {
                    paramGold = i;
                    break;
                }
            }

            //等于-1 为流水下注

            int real_index = -1;

            // Without a blind list, every amount maps to the first sprite.
            if (UIGame7Root.Instance.CurAllBlind == null)
            {
                return mChipsSprite[0];
            }

            playerlocalcount = playerlocalcount == -1 ? 0 : playerlocalcount;
            bankerlocalcount = bankerlocalcount == -1 ? 0 : bankerlocalcount;

            var sumAmount = playerlocalcount + bankerlocalcount;

            //0下注
            if (sumAmount == 0)
            {
                return mChipsSprite[0];
            }

            //最小筹码
            if (sumAmount < UIGame7Root.Instance.CurAllBlind[0])
            {
                return mChipsSprite[mChipsSprite.Length - 1];
            }
            bool bNotInChips = true;

            if (UIGame7Root.Instance.CurAllBlind != null)
            {
                // The loop only tests the brackets [blind[i], blind[i+1]) up to i = Length-3; for
                // example, with blinds {10,50,100,500} a total of 70 gives index 1, while 300 or
                // 5000 match no bracket and fall back to Length-2 = 2.
                for (int i = 0; i < UIGame7Root.Instance.CurAllBlind.Length - 2; i++)
                {
                    if (UIGame7Root.Instance.CurAllBlind[i] <= sumAmount && sumAmount < UIGame7Root.Instance.CurAllBlind[i + 1])
                        real_index = i;
                    if (UIGame7Root.Instance.CurOneChips == UIGame7Root.Instance.CurAllBlind[i])
                        bNotInChips = false;
                }
                real_index = real_index == -1 ? (UIGame7Root.Instance.CurAllBlind.Length - 2) : real_index;

                // The current chip counts as listed only if it equals one of blind[0] to
                // blind[Length-2]; with the blinds above, a current chip of 500 leaves bNotInChips
                // true and selects the last sprite.
                if (UIGame7Root.Instance.CurOneChips == UIGame7Root.Instance.CurAllBlind[UIGame7Root.Instance.CurAllBlind.Length - 2])
                    bNotInChips = false;
            }

            if (bNotInChips)
            {
                return mChipsSprite[mChipsSprite.Length - 1];
            }
            else
            {
                // real_index can reach Length-2, so mChipsSprite needs at least Length-1 entries.
                return mChipsSprite[real_index];
            }

        }

        public void ClearAllChips()
        {
            CurTableChipsItem.ClearAllBet();
        }

        /// <summary>
        /// 停止下注
        /// </summary>
        public void StopBet()
        {
            CurTableChipsItem.SetBetStatus(false);
        }



        /// <summary>
        /// Any type other than T24 or T36 selects the 50 layout.
        /// </summary>
        public void Init(enTableType type)
        {
            UIGame7TableChipsItem OtherTableChip = null;
            UIGame7TableChipsItem OtherTableChip2 = null;

            // Frame sprites are changed only when both frame objects are assigned, and each one
            // only if it has an Image.
            if (mTableFrameGoH && mTableFrameGoV)
            {
                Image FrameImgH = mTableFrameGoH.transform.GetComponent<Image>();
                Image FrameImgV = mTableFrameGoV.transform.GetComponent<Image>();

                Sprite FrameSpriteH = mBorderFullSprite;
                Sprite FrameSpriteV = mBorderFullSprite;
                if (type == enTableType.T36)
                {
                    FrameSpriteH = mBorderTornHSprite;
                    FrameSpriteV = mBorderTornVSprite;
                }

                if (FrameImgH)
                    FrameImgH.sprite = FrameSpriteH;

                if (FrameImgV)
                    FrameImgV.sprite = FrameSpriteV;
            }


            if (type == enTableType.T24)
            {
                CurTableChipsItem = mTableChipsItem24;
                OtherTableChip = mTableChipsItem36;
                OtherTableChip2 = mTableChipsItem50;
            }
            else if (type == enTableType.T36)
            {
                CurTableChipsItem = mTableChipsItem36;
                OtherTableChip = mTableChipsItem24;
                OtherTableChip2 = mTableChipsItem50;

                if (mTableShaodwGo)
                {
                    Image shadowImage = mTableShaodwGo.transform.GetComponent<Image>();
                    if (shadowImage)
                    {
                        shadowImage.enabled = false;
                    }
                }
            }
            else
            {
                CurTableChipsItem = mTableChipsItem50;
                OtherTableChip = mTableChipsItem36;
                OtherTableChip2 = mTableChipsItem24;
            }

            if (OtherTableChip != null)
            {
                OtherTableChip.gameObject.SetActive(false);
            }

            if (OtherTableChip2 != null)
            {
                OtherTableChip2.gameObject.SetActive(false);
            }

            if (CurTableChipsItem != null)
            {
                // The chosen layout's scale is reset to 1 before it is shown and initialised; the
                // click callbacks are assigned, not added, so calling Init again replaces them.
                CurTableChipsItem.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
                CurTableChipsItem.gameObject.SetActive(true);
                CurTableChipsItem.Init();
                CurTableChipsItem.onNumberClickEvent = HandleNumberBetClick;
                CurTableChipsItem.onExternClickEvent = HanldeExternBetClick;
            }
        }

        /// <summary>
        /// 停止动画
        /// </summary>
        void StopTween()
        {
            // Kills the twelve stored tweens; TableTo3D calls it before it starts new ones.
            TableTweenersH[0].Kill(false);
            TableTweenersH[1].Kill(false);
            TableTweenersH[2].Kill(false);
            TableTweenersV[0].Kill(false);
            TableTweenersV[1].Kill(false);
            TableTweenersV[2].Kill(false);
            TableChipsTweenersH[0].Kill(false);
            TableChipsTweenersH[1].Kill(false);
            TableChipsTweenersH[2].Kill(false);
            TableChipsTweenersV[0].Kill(false);
            TableChipsTweenersV[1].Kill(false);
            TableChipsTweenersV[2].Kill(false);
        }

        /// <summary>
        /// Negative indices are logged and dropped, while any other index is sent to UIGame7Root as
        /// a number bet.
        /// </summary>
        void HandleNumberBetClick(int index)
        {
            if (index < 0)
            {
                Debug.LogError("bet index error : " + index);
                return;
            }
            UIGame7Root.Instance.SendNumberClickBet(index);
        }

        /// <summary>
        /// Same check as for number clicks, but valid indices are sent as extern bets.
        /// </summary>
        void HanldeExternBetClick(int index)
        {
            if (index < 0)
            {
                Debug.LogError("bet index error : " + index);
                return;
            }
            UIGame7Root.Instance.SendExternClickBet(index);
        }
    }

}
