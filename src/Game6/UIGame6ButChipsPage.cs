/*
 * Drives a dialog where the player picks an amount to move between a cash balance and chips, then
 * sends that amount on. OpenBuyChipPage must run first: it sets the step size, the ratio, the
 * starting balance and the direction, and it resets the counters. The plus and minus buttons call
 * HandleAddChipsEvent, which moves value between the pick (mCurChips) and the remaining balance
 * (mAllChips) and refreshes both labels. The confirm button sends the pick divided by the step
 * size and closes the page.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Game6
{
    public class UIGame6ButChipsPage : UIGame6DialogBase
    {
        enum ENCurType
        {
            Default = 0,
            CoinIn = 1,
            CoinOut = 2,
        }
        [SerializeField]
        private Button mCloseButton;
        [SerializeField]
        private Button mMaskButton;
        [SerializeField]
        private Button mConfirmButton;
        [SerializeField]
        private Button mAddOneButton;
        [SerializeField]
        private Button mAddTenButton;
        [SerializeField]
        private Button mReduceOneButton;
        [SerializeField]
        private Button mReduceTenButton;

        [SerializeField]
        private Text mCashText;
        [SerializeField]
        private Text mBuyCountText;
        [SerializeField]
        private Text mRatioText;
        [SerializeField]
        private Text mTitleText;

        /// <summary>
        /// Set from the tp argument of OpenBuyChipPage. Any value other than CoinIn takes the
        /// scaled path in HandleAddChipsEvent, and any value other than CoinOut sends a buy request
        /// on confirm.
        /// </summary>
        private ENCurType enCurType;
        private string countText = string.Empty;
        /// <summary>
        /// The pick shown in mBuyCountText. For CoinIn it counts unscaled steps of oneCashCoin;
        /// otherwise it holds the scaled amount, so it equals what left mAllChips.
        /// </summary>
        private int mCurChips;
        /// <summary>
        /// Scale between the pick and the balance, copied from bili on open.
        /// </summary>
        private int mCurMultipe;

        private int bili;
        /// <summary>
        /// Size of one step. Each button moves the pick by 1 or 10 of these, and confirm divides
        /// the pick by it.
        /// </summary>
        private int oneCashCoin;
        private int beishu;

        /// <summary>
        /// Balance left after the current pick. AllValue keeps the opening balance so that a pick
        /// driven below zero can restore it.
        /// </summary>
        private long mAllChips;
        private long AllValue;

        private void Start()
        {
            base.Start();
            AddButtonListener();
        }

        private void OnDestroy()
        {
            base.OnDestroy();
            RemoveButtonListener();
            DestoryText();
        }

        private void AddButtonListener()
        {
            mCloseButton.onClick.AddListener(HandleCloseEvent);
            mMaskButton.onClick.AddListener(HandleCloseEvent);
            mConfirmButton.onClick.AddListener(HandleConfirmEvent);

            mAddOneButton.onClick.AddListener(() => {
                HandleAddChipsEvent(1, true);
            });

            mAddTenButton.onClick.AddListener(() => {
                HandleAddChipsEvent(10, true);
            });

            mReduceOneButton.onClick.AddListener(() => {
                HandleAddChipsEvent(1, false);
            });

            mReduceTenButton.onClick.AddListener(() => {
                HandleAddChipsEvent(10, false);
            });
        }

        /// <summary>
        /// Shared by the close button, the mask and a successful confirm.
        /// </summary>
        private void HandleCloseEvent()
        {
            UIManager.HidePage(UIGame6Config.S_GAME6_CHIPSPAGE);

            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(SevenPokerSoundId.SevenPoker_CLOSE));
        }

        public void OpenBuyChipPage(int bili, int val, long CashCoin, int tp)
        {
            this.bili = bili;
            this.oneCashCoin = val;
          
            // Any tp other than 1 or 2 falls to Default, which shows the CoinIn title and balance
            // label.
            if (tp == 1)
                this.enCurType = ENCurType.CoinIn;
            else if (tp == 2)
                this.enCurType = ENCurType.CoinOut;
            else
                this.enCurType = ENCurType.Default;

            if (enCurType == ENCurType.CoinOut)
            {
                mTitleText.text = RenteZo<LocManager>.GetInstance().GetText(SevenPokerTextId.KEY_GAME6_BUYCHIPS_TITLE_COINOUT);
                countText = RenteZo<LocManager>.GetInstance().GetText(SevenPokerTextId.KEY_GAME6_BUYCHIPS_COIN);
            }
                
            else {
                mTitleText.text = RenteZo<LocManager>.GetInstance().GetText(SevenPokerTextId.KEY_GAME6_BUYCHIPS_TITLE_COININ);
                countText = RenteZo<LocManager>.GetInstance().GetText(SevenPokerTextId.KEY_GAME6_BUYCHIPS_CASH);

            }

            SetCashText(CashCoin);
            mBuyCountText.text = string.Empty + 0;
            mRatioText.text = RenteZo<LocManager>.GetInstance().GetText(SevenPokerTextId.KEY_GAME6_BUYCHIPS_COIN) + " = " + bili + ": 1";
            mCurChips = 0;
            mAllChips = CashCoin;
            AllValue = CashCoin;
            mCurMultipe = bili;
        }

        /// <summary>
        /// countText must already be set, as OpenBuyChipPage does, or the balance shows without its
        /// prefix.
        /// </summary>
        private void SetCashText(long num)
        {
            mCashText.text = countText + NumberFormatter.Format(num);
        }

        void HandleAddChipsEvent(int num, bool isAdd)
        {
            int tCurNum = 0;
            switch (num)
            {
                case 1:
                    tCurNum = isAdd ? 1 * oneCashCoin : -1 * oneCashCoin;
                    break;
                case 10:
                    tCurNum = isAdd ? 10 * oneCashCoin : -10 * oneCashCoin;

                    break;
                default:
                    tCurNum = 0 * oneCashCoin;
                    break;
            }


            // A step that would take the pick below zero resets the whole pick instead. In CoinIn
            // with a step of 5 and a pick of 5, minus ten gives 5 - 50 = -45, so the balance
            // returns to AllValue and the pick to 0. Minus steps that stay at or above zero always
            // pass the balance test below, since tCurNum is negative, and so refund the balance.
            if ((mCurChips + (enCurType == ENCurType.CoinIn ? tCurNum : tCurNum * mCurMultipe)) > -1)
            {
                if (enCurType == ENCurType.CoinIn)
                {
                     
                    if (mAllChips >= (long)tCurNum * mCurMultipe)
                    {
                        mCurChips += tCurNum;
                        mAllChips -= tCurNum * mCurMultipe;
                    }
                    else {
                        // When the balance can't cover the whole step, only as many single steps
                        // as it can pay are taken. With a step of 5, a ratio of 100 and a balance
                        // of 1200, plus ten needs 5000, so n = 1200 / 500 = 2, the pick grows by
                        // 10 and the balance drops by 1000 to 200.
                        int n = Mathf.FloorToInt(mAllChips / ((long)oneCashCoin * mCurMultipe));
                        if (n > 0)
                        {
                            int value = n * oneCashCoin;

                            mCurChips += value;
                            mAllChips -= value * mCurMultipe;
                        }
                    }
                }
                else
                {
                    // For CoinOut and Default the pick and the balance move by the same scaled
                    // amount: with a step of 5 and a ratio of 100, plus one moves 500 from the
                    // balance to the pick.
                    if (mAllChips >= (long)tCurNum * mCurMultipe)
                    {
                        mCurChips += tCurNum * mCurMultipe;
                        mAllChips -= tCurNum * mCurMultipe;
                    }
                    else {
                        int n = Mathf.FloorToInt(mAllChips / ((long)oneCashCoin * mCurMultipe));
                        if (n > 0)
                        {
                            int value = n * oneCashCoin * mCurMultipe;

                            mCurChips += value;
                            mAllChips -= value;
                        }
                    }
                }
            }
            else {
                mAllChips = AllValue;
                mCurChips = 0;
            }

            mBuyCountText.text = string.Empty + mCurChips;
            SetCashText(mAllChips);
        }

        void HandleConfirmEvent()
        {
            // A zero pick sends nothing and leaves the page open.
            if (mCurChips != 0)
            {
                if (enCurType == ENCurType.CoinOut)
                {
                    // Sends the pick as a count of steps, so in the CoinOut example above a pick
                    // of 500 sends 100.
                    UIGame6Root.GetInstance().SendReturnCoin(mCurChips / oneCashCoin);
                }
                else
                {
                    UIGame6Root.GetInstance().SendBuyChip(mCurChips / oneCashCoin);
                }
                HandleCloseEvent();
            }
        }

        /// <summary>
        /// Called from OnDestroy after RemoveButtonListener; drops the label references.
        /// </summary>
        void DestoryText()
        {
            mCashText = null;
            mBuyCountText = null;
            mRatioText = null;
            mTitleText = null;
        }

        private void RemoveButtonListener()
        {
            mCloseButton.onClick.RemoveListener(HandleCloseEvent);
            mCloseButton = null;
            mMaskButton.onClick.RemoveListener(HandleCloseEvent);
            mMaskButton = null;

            mAddOneButton.onClick.RemoveListener(()=> {HandleAddChipsEvent(1, true);});
            mAddOneButton = null;

            mAddTenButton.onClick.RemoveListener(()=> {HandleAddChipsEvent(10, true);});
            mAddTenButton = null;

            mReduceOneButton.onClick.RemoveListener(()=> {HandleAddChipsEvent(1, false);});
            mReduceOneButton = null;

            mReduceTenButton.onClick.RemoveListener(()=> {HandleAddChipsEvent(10, false);});
            mReduceTenButton = null;

            mConfirmButton.onClick.AddListener(HandleConfirmEvent);
            mConfirmButton = null;
        }
    }

}
