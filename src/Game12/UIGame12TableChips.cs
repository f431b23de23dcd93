/*
 * Lays out and animates the betting table: it binds one serialized chips item, forwards table
 * actions to it, and switches the horizontal and vertical table graphics between a "left" layout
 * and a neutral layout. Init or InitSprite must run first, because every forwarding method
 * dereferences CurTableChipsItem. RefreshTable stops any running layout tweens with KillTween,
 * then moves, rotates and scales each piece to absolute targets taken from UIGame12Root.
 * ProcessBetResult turns a bet range and the root's BankCoinList into the chip sprite to show.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Game12
{
    public class UIGame12TableChips : MonoBehaviour
    {
        [SerializeField]
        private UIGame12TableChipsItem mTableChipsItem;
        [SerializeField]
        private RectTransform mTableImgH;
        [SerializeField]
        private RectTransform mTableImgV;
        [SerializeField]
        private RectTransform mTableTextH;
        [SerializeField]
        private RectTransform mTableTextV;
        [SerializeField]
        private Sprite[] mChipsSprite;
        [SerializeField]
        private Sprite mErrorBetSprite;
        //cur table chips item
        private UIGame12TableChipsItem CurTableChipsItem;

        /// <summary>
        /// Each array has three slots, one per tween kind: 0 holds the move, 1 the rotate and 2 the
        /// scale, as filled by the FromToValue methods.
        /// </summary>
        private Tweener[] TableTweenersH = new Tweener[3];
        private Tweener[] TableTweenersV = new Tweener[3];
        private Tweener[] TableChipsTweenersH = new Tweener[3];
        private Tweener[] TableChipsTweenersV = new Tweener[3];

        /// <summary>
        /// Binds the serialized item and gives it full scale and an active state before its own
        /// Init runs. The click handler is assigned rather than added, so calling this again
        /// replaces the handler instead of stacking duplicates.
        /// </summary>
        public void Init()
        {
            CurTableChipsItem = mTableChipsItem;

            if (CurTableChipsItem != null)
            {
                CurTableChipsItem.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
                CurTableChipsItem.gameObject.SetActive(true);
                CurTableChipsItem.Init();
                CurTableChipsItem.onTableClickEvent = ClickTable;
                CurTableChipsItem.ShowFlashChips();
            }
        }
        private void OnDestroy()
        {
            mTableImgH = null;
            mTableImgV = null;
            mTableTextH = null;
            mTableTextV = null;
            mChipsSprite = null;
            mErrorBetSprite = null;
            CurTableChipsItem = null;

            TableTweenersH = null;
            TableTweenersV = null;
            TableChipsTweenersH = null;
            TableChipsTweenersV = null;
        }

        /// <summary>
        /// Performs the same steps as Init, in the same order.
        /// </summary>
        public void InitSprite()
        {
            CurTableChipsItem = mTableChipsItem;

            if (CurTableChipsItem != null)
            {
                CurTableChipsItem.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
                CurTableChipsItem.gameObject.SetActive(true);
                CurTableChipsItem.Init();
                CurTableChipsItem.onTableClickEvent = ClickTable;
                CurTableChipsItem.ShowFlashChips();
            }
        }

        //中途退出，立即开始
        public void RefreshView()
        {
            // Passes false here, while OnPointerExit passes true for the same call.
            CurTableChipsItem.InitFlash(false);
        }

        public void ResetChips()
        {
            CurTableChipsItem.ResetChips();
        }

        public void ShowWinArea(int index)
        {
            CurTableChipsItem.ShowWinArea(index, true);
        }

        public void ShowTableFlash()
        {
            CurTableChipsItem.ShowTableFlash();
        }

        public void HideTableFlash()
        {
            CurTableChipsItem.HideTableFlash();
        }

        /// <summary>
        /// 桌面的左右变换
        /// </summary>
        /// <param name="left"></param>
        /// <param name="animate"></param>
        public void RefreshTable(bool left, bool animate)
        {
            // Kill(false) stops tweens where they are, without jumping to their end values, so the
            // new layout starts from the current on-screen state.
            KillTween();

            //这些写法回不了原位置，所以都改成绝对值，不用原本值增减
            Vector2 rootPos = left ? UIGame12Root.AnchoredPosX : Vector2.zero;
            Vector2 imgPos = left ? UIGame12Root.AnchoredPosXH : Vector2.zero;
            Vector2 textPos = left ? UIGame12Root.AnchoredPosXB : Vector2.zero;
            Vector3 scale1 = left ? UIGame12Root.Scale : Vector3.one;
            Vector3 scale2 = left ? UIGame12Root.ScaleH : Vector3.one;

            // The horizontal pieces use the Vector2 from AnchoredPosXB as Euler angles, with z set
            // to 0. The vertical pieces always rotate back to zero.
            FromToValueHorizontalTable(mTableImgH, rootPos, textPos, scale1, TableTweenersH, animate);
            FromToValueHorizontalTable(mTableTextH, rootPos, textPos, scale1, TableTweenersH, animate);
            FromToValueHorizontalTable(CurTableChipsItem.ImgTableMode1H, rootPos, textPos, scale1, TableChipsTweenersH, animate);

            FromToValueVerticalTable(mTableImgV, imgPos, Vector3.zero, scale2, TableTweenersV, animate);
            FromToValueVerticalTable(mTableTextV, imgPos, Vector3.zero, scale2, TableTweenersV, animate);
            FromToValueVerticalTable(CurTableChipsItem.ImgTableMode1V, imgPos, Vector3.zero, scale2, TableChipsTweenersV, animate);

            // The item refreshes its own layout after the shared table graphics have been given
            // their targets.
            CurTableChipsItem.RefreshView(left);
        }
        /// <summary>
        /// 只刷新可放置投注区域的筹码数据
        /// </summary>
        /// <param name="index"></param>
        /// <param name="curBet"></param>
        /// <param name="curAllBet"></param>
        public void RefreshChipDetails(int index, long curBet, long curAllBet, long myAllBet, bool animation = false)
        {
            CurTableChipsItem.RefreshChipDetails(index, curBet, curAllBet, myAllBet, animation);
        }

        /// <summary>
        /// 取消所有筹码区域选中的动画
        /// </summary>
        private void KillTween()
        {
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
        /// 点击筹码区域处理
        /// </summary>
        /// <param name="index"></param>
        private void ClickTable(int index)
        {
            // A negative index is logged and dropped, so ShowBetChange only receives indices from
            // zero upward.
            if (index < 0)
            {
                Debug.LogError("bet index error : " + index);
                return;
            }

            UIGame12Root.Instance.ShowBetChange(index);
        }
        /// <summary>
        /// 筹码区显示横屏
        /// </summary>
        /// <param name="left"></param>
        /// <param name="animate"></param>
        private void FromToValueHorizontalTable(RectTransform rect, Vector2 rootPos, Vector3 startPos, Vector3 scale, Tweener[] type, bool animate)
        {
            if (animate)
            {
                type[0] = rect.DOLocalMove(rootPos, UIGame12Root.MoveAnimateTime, false);
                type[1] = rect.DOLocalRotate(startPos, UIGame12Root.MoveAnimateTime, RotateMode.Fast);
                type[2] = rect.DOScale(scale, UIGame12Root.MoveAnimateTime);
            }
            else
            {
                // Assigning a Vector2 to localPosition sets z to 0.
                rect.localPosition = rootPos;
                rect.localRotation = Quaternion.Euler(startPos.x, startPos.y, startPos.z);
                rect.localScale = scale;
            }
        }
        /// <summary>
        /// 筹码区显示竖屏
        /// </summary>
        /// <param name="right"></param>
        /// <param name="animate"></param>
        private void FromToValueVerticalTable(RectTransform rect, Vector2 rootPos, Vector3 startPos, Vector3 scale, Tweener[] type, bool animate)
        {
            if (animate)
            {
                type[0] = rect.DOLocalMove(rootPos, UIGame12Root.MoveAnimateTime, false);
                type[1] = rect.DOLocalRotate(startPos, UIGame12Root.MoveAnimateTime, RotateMode.Fast);
                type[2] = rect.DOScale(scale, UIGame12Root.MoveAnimateTime);
            }
            else
            {
                rect.localPosition = rootPos;
                rect.localRotation = Quaternion.Euler(startPos.x, startPos.y, startPos.z);
                rect.localScale = scale;
            }
        }

        /// <summary>
        /// 鼠标离开，表格中未放置筹码，隐藏可取消筹码
        /// </summary>
        public void OnPointerExit()
        {
            CurTableChipsItem.InitFlash(true);
        }

        /// <summary>
        /// The order of checks decides the result: a range bet gets the error sprite; a missing
        /// coin list or a zero sum gets sprite 0; a sum below the smallest coin gets the last
        /// sprite. Otherwise a bracket index is used, unless CurChipCoin matches none of the coins
        /// checked.
        /// </summary>
        public Sprite ProcessBetResult(long betRangeMin, long betRangeMax, Image betImage, bool IsRangBet = false)
        {
            if (IsRangBet)
            {
                return mErrorBetSprite;
            }

            int curIndex = 0;

            for (int i = 0; i < mChipsSprite.Length; i++)
            {
                if (betImage.sprite == mChipsSprite[i])
                {
                    curIndex = i;
                    break;
                }
            }

            int index = -1;

            if (UIGame12Root.Instance.BankCoinList == null)
            {
                return mChipsSprite[0];
            }

            // A bound of -1 counts as 0, so only the side that is present contributes to the sum.
            betRangeMin = betRangeMin == -1 ? 0 : betRangeMin;
            betRangeMax = betRangeMax == -1 ? 0 : betRangeMax;
            long addValue = betRangeMin + betRangeMax;

            if (addValue == 0)
            {
                return mChipsSprite[0];
            }

            // BankCoinList must have at least one entry here, and the bracket search assumes it is
            // in ascending order.
            if (addValue < UIGame12Root.Instance.BankCoinList[0])
            {
                return mChipsSprite[mChipsSprite.Length - 1];
            }

            bool isSpecialFlag = true;

            if (UIGame12Root.Instance.BankCoinList != null)
            {
                // The loop stops before the last two coins, so it tests brackets up to
                // [list[Length-3], list[Length-2]). For example, with BankCoinList {10, 50, 100,
                // 500} and a sum of 60, i=1 matches [50, 100) and index becomes 1.
                for (int i = 0; i < UIGame12Root.Instance.BankCoinList.Length - 2; i++)
                {
                    if (UIGame12Root.Instance.BankCoinList[i] <= addValue
                        && addValue < UIGame12Root.Instance.BankCoinList[i + 1])
                    {
                        index = i;
                    }

                    if (UIGame12Root.Instance.CurChipCoin == UIGame12Root.Instance.BankCoinList[i])
                    {
                        isSpecialFlag = false;
                    }
                }

                // No matching bracket means the sum is at least list[Length-2]. For example, a sum
                // of 120 with the list above gives index 4-2 = 2.
                index = index == -1 ? (UIGame12Root.Instance.BankCoinList.Length - 2) : index;

                // This check covers the coin at Length-2, which the loop never compares with
                // CurChipCoin. As a result, CurChipCoin is checked against every coin except the
                // last one.
                if (UIGame12Root.Instance.CurChipCoin == UIGame12Root.Instance.BankCoinList[UIGame12Root.Instance.BankCoinList.Length - 2])
                {
                    isSpecialFlag = false;
                }
            }
            
            if (isSpecialFlag)
            {
                return mChipsSprite[mChipsSprite.Length - 1];
            }
            // The bracket index is used directly as a sprite index, so mChipsSprite needs at least
            // BankCoinList.Length - 1 entries.
            return mChipsSprite[index];
        }
    }
}
