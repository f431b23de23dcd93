/*
 * Drives the chip buttons of a betting table in which each bet spot exists twice, once in a
 * horizontal and once in a vertical layout, so every display change writes to both copies at the
 * same slot. Init wires click and press handlers and then blanks every button; SetBetStatus opens
 * or closes clicking and press highlighting. SetOneBetCount paints amounts and chip images. Press
 * and release put a shared blue sprite on lighting overlays, and SetHighLightImage clones a prefab
 * with looping tweens onto them. Number cells are raised one-based, while external bets are raised
 * as enExternalType values, whose array slot is the value minus Begin minus one.
 */
using System;
using DG.Tweening;
using DG.Tweening.Core;
using UnityEngine;
using UnityEngine.UI;

namespace Game7
{
    public class UIGame7TableChipsItem : MonoBehaviour
    {
        /// <summary>
        /// Callback type for both click events; the int is a one-based number for number cells or
        /// an enExternalType value for external bets.
        /// </summary>
        public delegate void OnClickDelegate(int a);

        /// <summary>
        /// Number cell buttons indexed by zero-based slot. This array's length is the number count
        /// used by the loops and range checks below, and the vertical and lighting arrays are
        /// indexed with the same slots.
        /// </summary>
        [SerializeField] private Button[] mTableNumberChipsBtnHorizontal;
        /// <summary>
        /// Vertical copies of the number cells, paired with the horizontal array by slot.
        /// </summary>
        [SerializeField] private Button[] mTableNumberChipsBtnVertical;

        /// <summary>
        /// Indexed by slot = enExternalType value - Begin - 1. Entries may be null, and the loops
        /// over external buttons skip those or pass them to ChangeButtonImage, which returns on
        /// null.
        /// </summary>
        [SerializeField] private Button[] mTableExternalBtnHorizontal; //外部下注

        /// <summary>
        /// Vertical copies of the external buttons, paired with the horizontal array by slot.
        /// </summary>
        [SerializeField] private Button[] mTableExternalBtnVertical;

        /// <summary>
        /// Overlays that carry the blue press sprite and the cloned highlight, one per number slot,
        /// parallel to the number buttons.
        /// </summary>
        [SerializeField] private Transform[] mTableNumberChipsBtnHorizontalForLighting;
        [SerializeField] private Transform[] mTableNumberChipsBtnVerticalForLighting;

        /// <summary>
        /// External overlays use the same slots as the external buttons and are accessed without
        /// null checks, so each slot whose button exists needs an overlay here and in the vertical
        /// array.
        /// </summary>
        [SerializeField] private Transform[] mTableExternalBtnHorizontalForLighting;

        [SerializeField] private Transform[] mTableExternalBtnVerticalForLighting;

        //是否可以点击
        private bool IsCanClick;

        //当前即将下注的筹码，与界面筹码选择器上的值相关
        private long CurWillBetChipsCount;

        //点击亮光
        private Tweener ShanShuoTweener1;
        /// <summary>
        /// Together with ShanShuoTweener1 (the scale loop), this holds the alpha loop of the
        /// flashing highlight. Only one pair is kept for the whole component, so hiding any overlay
        /// kills whatever pair was created last.
        /// </summary>
        private Tweener ShanShuoTweener2;
        /// <summary>
        /// Raised with the enExternalType value as int, never the array slot.
        /// </summary>
        public OnClickDelegate onExternClickEvent;
        /// <summary>
        /// Raised with the one-based number, i.e. slot + 1.
        /// </summary>
        public OnClickDelegate onNumberClickEvent;

        /// <summary>
        /// The ordinals index into button.GetComponentsInChildren&lt;Text&gt;(), so the hierarchy
        /// must list the overall, unconfirmed and confirmed texts in that order.
        /// </summary>
        private enum enTableTextType
        {
            Overall,
            Uncomfirmed,
            Comfirmed,
        }

        //玩家下注的时候界面显示
        private void SetButtonShow(int index, long overall, long uncomfirmed, long conmfirmed, bool hasSelfBet)
        {
            // Negative indexes are dropped silently.
            if (index < 0)
            {
                return;
            }

            // Slots below the number count are number cells, and both layouts get the same values.
            if (index < mTableNumberChipsBtnHorizontal.Length)
            {
                ChangeButtonImage(mTableNumberChipsBtnVertical[index], true, overall, uncomfirmed, conmfirmed,
                    hasSelfBet);
                ChangeButtonImage(mTableNumberChipsBtnHorizontal[index], true, overall, uncomfirmed, conmfirmed,
                    hasSelfBet);
            }
            else if ((int)enExternalType.Begin < index && index < (int)enExternalType.End)
            {
                // Only values strictly between Begin and End reach here; for example, Begin + 1
                // maps to external slot 0. Anything else at or above the number count is ignored.
                int indexTemp = GetIndexFromExternalType((enExternalType)index);
                ChangeButtonImage(mTableExternalBtnHorizontal[indexTemp], true, overall, uncomfirmed, conmfirmed,
                    hasSelfBet);
                ChangeButtonImage(mTableExternalBtnVertical[indexTemp], true, overall, uncomfirmed, conmfirmed,
                    hasSelfBet);
            }
        }

        /// <summary>
        /// Shows a bet spot's chip image and three amount texts, or puts the spot into its hidden
        /// state. A null button is ignored.
        /// </summary>
        private void ChangeButtonImage(Button button, bool isShow, long overall = 0, long uncomfirmed = 0, long comfirmed = 0, bool hasSelfBet = false)
        {
            if (button == null)
            {
                return;
            }

            if (isShow)
            {
                // All-zero amounts skip this block and fall through to the hide block below, so
                // passing zeros clears the spot just as isShow false does.
                if (overall != 0 || comfirmed != 0 || uncomfirmed != 0)
                {
                    long uncomfirmedTemp = uncomfirmed;
                    long confirmedTemp = comfirmed;

                    // When both confirmed and unconfirmed are -1 but an overall amount exists, the
                    // chip image is left untouched and only the overall text is refreshed. For
                    // example, (500, -1, -1) shows GetKg(500) and keeps both other texts as they
                    // were.
                    if (uncomfirmed == -1 && comfirmed == -1 && overall > 0) //看有没有下注
                        //有下注  没赔率
                    {
                    }
                    else
                    {
                        button.transform.Find("Image").GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
                        // The chip sprite comes from the parent UIGame7TableChips, which also
                        // receives the second Image found under the button.
                        // GetComponentsInChildren includes the button's own GameObject, so index 0
                        // is the button's own Image when it has one.
                        button.transform.Find("Image").GetComponent<Image>().sprite =
                            GetComponentInParent<UIGame7TableChips>().GetChipsImg(uncomfirmedTemp, confirmedTemp,
                                button.GetComponentsInChildren<Image>()[1], hasSelfBet);
                    }

                    // Each text is set when its amount is positive, cleared when it is zero, and
                    // left alone when it is negative, so -1 means keep the current value.
                    if (overall > 0)
                    {
                        button.GetComponentsInChildren<Text>()[(int)enTableTextType.Overall].text =
                            UIGame7Config.GetKg(overall);
                    }
                    else if (overall == 0)
                    {
                        button.GetComponentsInChildren<Text>()[(int)enTableTextType.Overall].text = string.Empty;
                    }

                    if (comfirmed > 0)
                    {
                        button.GetComponentsInChildren<Text>()[(int)enTableTextType.Comfirmed].text =
                            UIGame7Config.GetKg(comfirmed);
                    }
                    else if (comfirmed == 0)
                    {
                        button.GetComponentsInChildren<Text>()[(int)enTableTextType.Comfirmed].text = string.Empty;
                    }
                    
                    if (uncomfirmed > 0)
                    {
                        button.GetComponentsInChildren<Text>()[(int)enTableTextType.Uncomfirmed].text =
                            UIGame7Config.GetKg(uncomfirmed);
                    }
                    else if (uncomfirmed == 0)
                    {
                        button.GetComponentsInChildren<Text>()[(int)enTableTextType.Uncomfirmed].text = string.Empty;
                    }
                    
                    // Returning here skips the hide block below.
                    return;
                }
            }

            // The hidden state makes the chip image fully transparent and clears all three texts.
            // It is reached for isShow false and for all-zero amounts.
            button.transform.Find("Image").GetComponent<Image>().color = new Color(1f, 1f, 1f, 0f);

            button.GetComponentsInChildren<Text>()[(int)enTableTextType.Overall].text = string.Empty;
            button.GetComponentsInChildren<Text>()[(int)enTableTextType.Comfirmed].text = string.Empty;
            button.GetComponentsInChildren<Text>()[(int)enTableTextType.Uncomfirmed].text = string.Empty;
        }

        //修改两个点击像的亮光显示
        private void SetExternButtonShow(int key, bool isShow, Sprite sp)
        {
            // Converts an enExternalType value to its array slot, so callers must pass the enum
            // value and not the slot; for example, Begin + 1 becomes 0.
            key -= ((int)enExternalType.Begin + 1);
            mTableExternalBtnHorizontalForLighting[key].GetComponent<Image>().sprite = isShow ? sp : null;
            // When hidden, the sprite is removed and the overlay is kept at a near-zero alpha
            // rather than being disabled.
            mTableExternalBtnHorizontalForLighting[key].GetComponent<Image>().color = isShow
                ? new Color(1f, 1f, 1f, 1f)
                : new Color(1f, 1f, 1f, 0.007843138f);
            // Sliced mode is set on every call so the sprite stretches to the overlay's size.
            mTableExternalBtnHorizontalForLighting[key].GetComponent<Image>().type = Image.Type.Sliced;

            mTableExternalBtnVerticalForLighting[key].GetComponent<Image>().sprite = isShow ? sp : null;
            mTableExternalBtnVerticalForLighting[key].GetComponent<Image>().color = isShow
                ? new Color(1f, 1f, 1f, 1f)
                : new Color(1f, 1f, 1f, 0.007843138f);
            mTableExternalBtnVerticalForLighting[key].GetComponent<Image>().type = Image.Type.Sliced;
        }

        /// <summary>
        /// Public entry for one spot's amounts. `one` is used directly as the number-cell slot or
        /// as an enExternalType value; it is not the one-based number raised by clicks.
        /// </summary>
        public void SetOneBetCount(int one, long overall, long uncomfirmed, long confirmed, bool hasSelfBet)
        {
            // Values of 81 or more are rejected with an error log before SetButtonShow sees them;
            // negative values are dropped later without a log.
            if (one >= 81)
            {
                Debug.LogError("one bet out of range");
                return;
            }

            SetButtonShow(one, overall, uncomfirmed, confirmed, hasSelfBet);
        }

        /// <summary>
        /// Registers click and press handlers on all four button arrays and configures a
        /// UIGame7TableChipsPress on each button, reusing one already present. onClick listeners
        /// are appended, so running this twice without RemoveCliclListener makes every click fire
        /// twice.
        /// </summary>
        private void AddClickListener()
        {
            UIGame7TableChipsPress press = null;
            for (int i = 0; i < mTableNumberChipsBtnHorizontal.Length; i++)
            {
                // The loop variable is copied because a C# for variable is shared by all
                // iterations; without the copy, every lambda would see the final value of i.
                var index = i;
                mTableNumberChipsBtnHorizontal[i].onClick.AddListener(() => HandleNumberButtonClick(index));
                press = mTableNumberChipsBtnHorizontal[i].GetComponent<UIGame7TableChipsPress>();
                if (press == null)
                {
                    press = mTableNumberChipsBtnHorizontal[i].gameObject.AddComponent<UIGame7TableChipsPress>();
                }

                // SetType gets the zero-based slot, which is the form the number press and exit
                // handlers expect; the two flags record which of the four arrays the button
                // belongs to.
                press.SetType(index);
                press.SetExtern(false);
                press.SetVertical(false);
                // Press handlers are assigned rather than added, so a second run replaces them
                // instead of stacking them.
                press.onTableChipsPress = HandleNumberButtonPress;
                press.onTableChipsExit = HandleNumberButtonExit;
            }

            //Vertical
            for (int i = 0; i < mTableNumberChipsBtnVertical.Length; i++)
            {
                var index = i;
                mTableNumberChipsBtnVertical[i].onClick.AddListener(() => HandleNumberButtonClick(index));
                press = mTableNumberChipsBtnVertical[i].GetComponent<UIGame7TableChipsPress>();
                if (press == null)
                {
                    press = mTableNumberChipsBtnVertical[i].gameObject.AddComponent<UIGame7TableChipsPress>();
                }

                press.SetType(index);
                press.SetExtern(false);
                press.SetVertical(true);
                press.onTableChipsPress = HandleNumberButtonPress;
                press.onTableChipsExit = HandleNumberButtonExit;
            }

            for (int i = 0; i < mTableExternalBtnHorizontal.Length; i++)
            {
                var index = i;
                // Null entries get no listener and no press component.
                if (mTableExternalBtnHorizontal[i] == null)
                {
                    continue;
                }

                mTableExternalBtnHorizontal[i].onClick
                    .AddListener(() => HandleExternalButtonClick(index, false));
                press = mTableExternalBtnHorizontal[i].GetComponent<UIGame7TableChipsPress>();
                if (press == null)
                {
                    press = mTableExternalBtnHorizontal[i].gameObject.AddComponent<UIGame7TableChipsPress>();
                }

                press.SetType(index);
                press.SetExtern(true);
                press.SetVertical(false);
                // External press handlers receive the slot and turn it into an enExternalType
                // value themselves.
                press.onTableChipsPress = HandleExternalButtonPress;
                press.onTableChipsExit = HandleExternalButtonExit;
            }

            //Vertical
            for (int i = 0; i < mTableExternalBtnVertical.Length; i++)
            {
                var index = i;

                if (mTableExternalBtnVertical[i] == null)
                {
                    continue;
                }

                mTableExternalBtnVertical[i].onClick.AddListener(() => HandleExternalButtonClick(index, true));
                press = mTableExternalBtnVertical[i].GetComponent<UIGame7TableChipsPress>();
                if (press == null)
                {
                    press = mTableExternalBtnVertical[i].gameObject.AddComponent<UIGame7TableChipsPress>();
                }

                press.SetType(index);
                press.SetExtern(true);
                press.SetVertical(true);
                press.onTableChipsPress = HandleExternalButtonPress;
                press.onTableChipsExit = HandleExternalButtonExit;
            }

            press = null;
        }

        /// <summary>
        /// Squashes the child "Image" of horizontal number and external buttons to 80% height when
        /// isSpecial is true, and restores full height otherwise. Vertical buttons are not touched.
        /// </summary>
        public void Set3DSpecialTransform(bool isSpecial)
        {
            for (int i = 0; i < mTableNumberChipsBtnHorizontal.Length; i++)
            {
                mTableNumberChipsBtnHorizontal[i].transform.Find("Image").GetComponent<Image>().rectTransform
                        .localScale
                    = new Vector2(1, isSpecial ? 0.8f : 1f);
            }
            
            for (int i = 0; i < mTableExternalBtnHorizontal.Length; i++)
            {
                if(mTableExternalBtnHorizontal[i]!=null)
                    mTableExternalBtnHorizontal[i].transform.Find("Image").GetComponent<Image>().rectTransform
                            .localScale
                        = new Vector2(1, isSpecial ? 0.8f : 1f);
            }
        }

        /// <summary>
        /// Stores the pending chip value, clamping zero and negative counts to 0.
        /// </summary>
        public void SetCurWillBetChipsCount(long count)
        {
            if (count > 0)
            {
                CurWillBetChipsCount = count;
            }
            else
            {
                CurWillBetChipsCount = 0;
            }
        }

        private void OnEnable()
        {
        }

        /// <summary>
        /// Adds or removes the cloned highlight on both lighting overlays of one spot. It uses the
        /// same index rules as SetOneBetCount: 81 or more logs an error, a negative value does
        /// nothing, values below the number count are number slots, and values strictly between
        /// Begin and End are external bets.
        /// </summary>
        public void SetHighLightImage(GameObject go, int index, bool isShow)
        {
            if (index >= 81)
            {
                Debug.LogError("one bet out of range");
                return;
            }

            if (index < 0)
            {
                return;
            }

            if (index < mTableNumberChipsBtnHorizontal.Length)
            {
                SetHighLightImageShow(mTableNumberChipsBtnVerticalForLighting[index].GetComponent<RectTransform>(), go,
                    isShow);
                SetHighLightImageShow(mTableNumberChipsBtnHorizontalForLighting[index].GetComponent<RectTransform>(), go,
                    isShow);
            }
            else if ((int)enExternalType.Begin < index && index < (int)enExternalType.End)
            {
                int indexTemp = GetIndexFromExternalType((enExternalType)index);
                SetHighLightImageShow(
                        mTableExternalBtnHorizontalForLighting[indexTemp].GetComponent<RectTransform>(), go,
                        isShow);
                SetHighLightImageShow(mTableExternalBtnVerticalForLighting[indexTemp].GetComponent<RectTransform>(), go,
                    isShow);
            }
        }

        /// <summary>
        /// Manages two children under the overlay: "Neibu", a copy of the prefab without its first
        /// child, and "ShanShuo", a flashing copy of that first child. Any exception is logged
        /// instead of being thrown.
        /// </summary>
        private void SetHighLightImageShow(RectTransform rect, GameObject go, bool isShow)
        {
            try
            {
                Transform img = rect.Find("Neibu");
                Transform imgShanShuo = rect.Find("ShanShuo");

                // Hiding kills both shared tweeners first and then destroys whichever children
                // exist. Unity's Destroy removes them at the end of the frame, so they stay in the
                // hierarchy until then.
                if (!isShow)
                {
                    if (ShanShuoTweener1 != null)
                    {
                        ShanShuoTweener1.Kill();
                    }

                    ShanShuoTweener1 = null;
                    if (ShanShuoTweener2 != null)
                    {
                        ShanShuoTweener2.Kill();
                    }

                    ShanShuoTweener2 = null;

                    if (img != null)
                    {
                        Destroy(img.gameObject);
                    }

                    if (imgShanShuo != null)
                    {
                        Destroy(imgShanShuo.gameObject);
                    }
                }
                else //显示
                {
                    // Showing needs a prefab; with null, nothing is created.
                    if (go == null)
                    {
                        return;
                    }

                    // Each piece is created only if it is missing, so repeated show calls do not
                    // stack copies.
                    if (img == null)
                    {
                        var newImg = Instantiate(go).GetComponent<RectTransform>();
                        newImg.SetParent(rect);
                        newImg.localPosition = Vector2.zero;
                        // The clone is centred and sized to the overlay so it covers the spot
                        // exactly.
                        newImg.sizeDelta = rect.sizeDelta;
                        newImg.pivot = new Vector2(0.5f, 0.5f);
                        newImg.transform.rotation = new Quaternion(0, 0, 0, 0);
                        newImg.transform.localScale = new Vector3(1f, 1f, 1f);
                        // Sibling index 0 draws the clone behind the overlay's other children.
                        newImg.transform.SetSiblingIndex(0);
                        newImg.name = "Neibu";
                        newImg.gameObject.SetActive(true);

                        // The prefab's first child is removed from this copy because it is cloned
                        // separately as "ShanShuo" below.
                        Destroy(newImg.GetChild(0).gameObject);
                    }

                    if (imgShanShuo == null)
                    {
                        // When both pieces are new, this one is moved to sibling index 0 after
                        // "Neibu" was, so it ends up first and draws beneath "Neibu".
                        var shanShoun = Instantiate(go.transform.GetChild(0).gameObject).GetComponent<RectTransform>();
                        shanShoun.SetParent(rect);

                        shanShoun.localPosition = Vector2.zero;
                        shanShoun.sizeDelta = rect.sizeDelta;
                        shanShoun.pivot = new Vector2(0.5f, 0.5f);
                        shanShoun.transform.rotation = new Quaternion(0, 0, 0, 0);
                        // Starting slightly smaller than the overlay, at 0.98 × 0.92, lets the
                        // scale tween grow it to 1 × 1.02.
                        shanShoun.transform.localScale = new Vector3(0.98f, 0.92f, 1f);
                        shanShoun.transform.SetSiblingIndex(0);
                        shanShoun.name = "ShanShuo";
                        shanShoun.gameObject.SetActive(true);
                        imgShanShuo = shanShoun;

                        // It starts fully transparent so the alpha tween fades it in.
                        imgShanShuo.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0f);
                        // SetLoops(-1) repeats forever with DOTween's default restart mode. Each
                        // cycle snaps back to the start values and then grows and brightens again
                        // over TweenShanShuoTime.
                        ShanShuoTweener1 = imgShanShuo.transform
                            .DOScale(new Vector3(1f, 1.02f, 1f), UIGame7Config.TweenShanShuoTime)
                            .SetLoops(-1)
                            .SetEase(Ease.OutQuint);
                        // The getter and setter read the Image through the captured imgShanShuo on
                        // every tween update.
                        ShanShuoTweener2 = DOTween.ToAlpha(() => imgShanShuo.GetComponent<Image>().color,
                            x => imgShanShuo.GetComponent<Image>().color
                                = x, 1f, UIGame7Config.TweenShanShuoTime).SetLoops(-1).SetEase(Ease.OutQuint);
                    }
                }
            }
            catch (Exception e)
            {
                Debug.LogError("报错了 ,, " + e.Message);
            }
        }

        /// <summary>
        /// Hides highlights on every number overlay pair and on each external pair whose horizontal
        /// button exists. Null is passed as the prefab because the hide branch never reads it.
        /// </summary>
        public void RemoveAllHighLight()
        {
            for (int i = 0; i < mTableNumberChipsBtnHorizontal.Length; i++)
            {
                if (i < mTableNumberChipsBtnHorizontal.Length)
                {
                    SetHighLightImageShow(mTableNumberChipsBtnVerticalForLighting[i].GetComponent<RectTransform>(),
                        null, false);
                    SetHighLightImageShow(mTableNumberChipsBtnHorizontalForLighting[i].GetComponent<RectTransform>(),
                        null, false);
                }
            }

            for (int i = 0; i < mTableExternalBtnHorizontal.Length; i++)
            {
                if (mTableExternalBtnHorizontal[i] == null)
                {
                    continue;
                }

                SetHighLightImageShow(mTableExternalBtnHorizontalForLighting[i].GetComponent<RectTransform>(), null,
                    false);
                SetHighLightImageShow(mTableExternalBtnVerticalForLighting[i].GetComponent<RectTransform>(), null,
                    false);
            }
        }

        /// <summary>
        /// Blanks every button's chip image and amount texts without touching highlights or blue
        /// sprites. Unlike the hide path in ChangeButtonImage, it reaches the image as the second
        /// Image in the children, so the hierarchy must keep it there.
        /// </summary>
        public void ClearAllBet()
        {
            for (int a = 0; a < mTableNumberChipsBtnHorizontal.Length; a++)
            {
                if (mTableNumberChipsBtnHorizontal[a] == null)
                {
                    continue;
                }

                // GetComponentsInChildren skips inactive objects by default, so deactivating a
                // child Image or Text would shift these indexes.
                mTableNumberChipsBtnHorizontal[a].GetComponentsInChildren<Image>()[1].color = new Color(1f, 1f, 1f, 0f);

                mTableNumberChipsBtnHorizontal[a].GetComponentsInChildren<Text>()[(int)enTableTextType.Overall].text =
                    string.Empty;
                mTableNumberChipsBtnHorizontal[a].GetComponentsInChildren<Text>()[(int)enTableTextType.Comfirmed].text =
                    string.Empty;
                mTableNumberChipsBtnHorizontal[a].GetComponentsInChildren<Text>()[(int)enTableTextType.Uncomfirmed]
                    .text = string.Empty;
            }

            for (int a = 0; a < mTableNumberChipsBtnVertical.Length; a++)
            {
                if (mTableNumberChipsBtnVertical[a] == null)
                {
                    continue;
                }

                mTableNumberChipsBtnVertical[a].GetComponentsInChildren<Image>()[1].color = new Color(1f, 1f, 1f, 0f);
                mTableNumberChipsBtnVertical[a].GetComponentsInChildren<Text>()[(int)enTableTextType.Overall].text =
                    string.Empty;
                mTableNumberChipsBtnVertical[a].GetComponentsInChildren<Text>()[(int)enTableTextType.Comfirmed]
                    .text = string.Empty;
                mTableNumberChipsBtnVertical[a].GetComponentsInChildren<Text>()[(int)enTableTextType.Uncomfirmed]
                    .text = string.Empty;
            }

            for (int a = 0; a < mTableExternalBtnHorizontal.Length; a++)
            {
                if (mTableExternalBtnHorizontal[a] == null)
                {
                    continue;
                }

                mTableExternalBtnHorizontal[a].GetComponentsInChildren<Image>()[1].color = new Color(1f, 1f, 1f, 0f);
                mTableExternalBtnHorizontal[a].GetComponentsInChildren<Text>()[(int)enTableTextType.Overall].text =
                    string.Empty;
                mTableExternalBtnHorizontal[a].GetComponentsInChildren<Text>()[(int)enTableTextType.Comfirmed]
                    .text = string.Empty;
                mTableExternalBtnHorizontal[a].GetComponentsInChildren<Text>()[(int)enTableTextType.Uncomfirmed]
                    .text = string.Empty;
            }

            for (int a = 0; a < mTableExternalBtnVertical.Length; a++)
            {
                if (mTableExternalBtnVertical[a] == null)
                {
                    continue;
                }

                mTableExternalBtnVertical[a].GetComponentsInChildren<Image>()[1].color = new Color(1f, 1f, 1f, 0f);
                mTableExternalBtnVertical[a].GetComponentsInChildren<Text>()[(int)enTableTextType.Overall].text =
                    string.Empty;
                mTableExternalBtnVertical[a].GetComponentsInChildren<Text>()[(int)enTableTextType.Comfirmed]
                    .text = string.Empty;
                mTableExternalBtnVertical[a].GetComponentsInChildren<Text>()[(int)enTableTextType.Uncomfirmed]
                    .text = string.Empty;
            }
        }

        /// <summary>
        /// Ignored while betting is closed.
        /// </summary>
        private void HandleNumberButtonClick(int index)
        {
            if (!IsCanClick)
            {
                return;
            }

            // Turns the zero-based slot into the one-based number the listeners expect; slot 0 is
            // raised as 1.
            index += 1;
            onNumberClickEvent?.Invoke(index);
        }

        /// <summary>
        /// Inverse of GetIndexFromExternalType: slot 0 becomes Begin + 1, and slot 2 becomes Begin
        /// + 3.
        /// </summary>
        private enExternalType GetExternalTypeFromIndex(int index)
        {
            return (enExternalType)(index + 1 + (int)enExternalType.Begin);
        }

        private void HandleExternalButtonClick(int index, bool isVertical)
        {
            if (!IsCanClick)
            {
                return;
            }

            // The enum value is raised as int, never the slot.
            enExternalType type = GetExternalTypeFromIndex(index);
            onExternClickEvent?.Invoke((int)type);
        }

        /// <summary>
        /// Takes child 1 of this object as the vertical layout and returns its first descendant
        /// RectTransform. Index 0 would be the child's own RectTransform, because
        /// GetComponentsInChildren includes the object itself.
        /// </summary>
        public RectTransform GetVerticalRect()
        {
            return transform.GetChild(1).GetComponentsInChildren<RectTransform>()[1];
        }

        /// <summary>
        /// The same lookup on child 0, the horizontal layout.
        /// </summary>
        public RectTransform GetHorizontalRect()
        {
            return transform.GetChild(0).GetComponentsInChildren<RectTransform>()[1];
        }

        /// <summary>
        /// Maps an enExternalType value to its zero-based array slot by subtracting Begin and one.
        /// </summary>
        private int GetIndexFromExternalType(enExternalType type)
        {
            int index = (int)type - (int)enExternalType.Begin - 1;
            return index;
        }

        /// <summary>
        /// Shows or hides the blue sprite on both overlays of a number slot. The slot is not
        /// range-checked here.
        /// </summary>
        private void SetNumberButtonShow(int index, bool isShow, Sprite sp)
        {
            mTableNumberChipsBtnHorizontalForLighting[index].GetComponent<Image>().sprite = isShow ? sp : null;
            mTableNumberChipsBtnHorizontalForLighting[index].GetComponent<Image>().color = isShow
                ? new Color(1f, 1f, 1f, 1f)
                : new Color(1f, 1f, 1f, 0.007843138f);
            mTableNumberChipsBtnHorizontalForLighting[index].GetComponent<Image>().type = Image.Type.Sliced;

            mTableNumberChipsBtnVerticalForLighting[index].GetComponent<Image>().sprite = isShow ? sp : null;
            mTableNumberChipsBtnVerticalForLighting[index].GetComponent<Image>().color = isShow
                ? new Color(1f, 1f, 1f, 1f)
                : new Color(1f, 1f, 1f, 0.007843138f);
            mTableNumberChipsBtnVerticalForLighting[index].GetComponent<Image>().type = Image.Type.Sliced;
        }

        /// <summary>
        /// Ignored while betting is closed, so no blue highlight appears on press.
        /// </summary>
        private void HandleNumberButtonPress(int index)
        {
            if (!IsCanClick)
            {
                return;
            }

            try
            {
                SetBlueImageShow(index, true, true);
            }
            catch (Exception e)
            {
                Debug.LogError("number press error " + e.Message);
            }
        }

        /// <summary>
        /// Not gated by IsCanClick, so a highlight shown while betting was open is still cleared
        /// after SetBetStatus(false).
        /// </summary>
        private void HandleNumberButtonExit(int index)
        {
            try
            {
                SetBlueImageShow(index, true, false);
            }
            catch (Exception e)
            {
                Debug.LogError("number up error " + e.Message);
            }
        }

        private void HandleExternalButtonPress(int index)
        {
            // The slot is converted to an enExternalType value before the gate, because
            // SetBlueImageShow and SetExternButtonShow expect the enum value.
            index += (int)enExternalType.Begin + 1;

            if (!IsCanClick)
            {
                return;
            }

            try
            {
                SetBlueImageShow(index, false, true);
            }
            catch (Exception e)
            {
                Debug.LogError("external press error " + e.Message);
            }
        }

        private void HandleExternalButtonExit(int index)
        {
            // Same conversion as on press; like the number exit, it is ungated, so releasing
            // always removes the highlight.
            index += (int)enExternalType.Begin + 1;

            try
            {
                SetBlueImageShow(index, false, false);
            }
            catch (Exception e)
            {
                Debug.LogError("number up error " + e.Message);
            }
        }

        /// <summary>
        /// Lights or clears the blue sprite for one press. With isHorizonatl true, the index is a
        /// number slot. With false, it is an enExternalType value: that bet's own overlay is lit
        /// first, and then every number slot the bet covers. The sprite is fetched from the parent
        /// UIGame7TableChips on each call.
        /// </summary>
        private void SetBlueImageShow(int index, bool isHorizonatl, bool isShow)
        {
            var blue = GetComponentInParent<UIGame7TableChips>().GetBlueSprite();
            if (isHorizonatl)
            {
                //对于竖着的和倒着的所以不做差别
                SetNumberButtonShow(index, isShow, blue);
            }
            else
            {
                SetExternButtonShow(index, isShow, blue);
                switch ((enExternalType)index)
                {
                    case enExternalType.Begin:
                        break;

                    // Red and Black look up the colour of the one-based number i + 1 on the
                    // current table type and compare it exactly with Color.red or Color.black.
                    case enExternalType.Red:
                        for (int i = 0; i < mTableNumberChipsBtnHorizontal.Length; i++)
                        {
                            UnityEngine.Color color =
                                UIGame7Config.GetNumberColor(UIGame7Root.Instance.CurTableType, i + 1);
                            if (color == Color.red)
                            {
                                SetNumberButtonShow(i, isShow, blue);
                            }
                        }

                        break;

                    case enExternalType.Black:
                        for (int i = 0; i < mTableNumberChipsBtnHorizontal.Length; i++)
                        {
                            UnityEngine.Color color =
                                UIGame7Config.GetNumberColor(UIGame7Root.Instance.CurTableType, i + 1);
                            if (color == Color.black)
                            {
                                SetNumberButtonShow(i, isShow, blue);
                            }
                        }

                        break;

                    // Small covers the slots below GetTableMidNum, and Big covers the midpoint
                    // slot to the end. For example, a midpoint of 18 gives slots 0–17 for Small
                    // and slots 18 onward for Big.
                    case enExternalType.Small:
                        for (int i = 0; i < UIGame7Config.GetTableMidNum(UIGame7Root.Instance.CurTableType); i++)
                        {
                            SetNumberButtonShow(i, isShow, blue);
                        }

                        break;

                    case enExternalType.Big:
                        for (int i = UIGame7Config.GetTableMidNum(UIGame7Root.Instance.CurTableType);
                             i < mTableNumberChipsBtnHorizontal.Length;
                             i++)
                        {
                            SetNumberButtonShow(i, isShow, blue);
                        }

                        break;

                    // Parity is tested on the zero-based slot. Off T50, Even lights odd slots,
                    // i.e. numbers 2, 4, 6 after the +1 shift; on T50 the test is reversed.
                    case enExternalType.Even:
                        for (int i = 0; i < mTableNumberChipsBtnHorizontal.Length; i++)
                        {
                            bool isT50 = UIGame7Root.Instance.CurTableType == enTableType.T50;
                            if ((i % 2 != 0 && !isT50) || (i % 2 == 0 && isT50))
                            {
                                SetNumberButtonShow(i, isShow, blue);
                            }
                        }

                        break;

                    // Off T50, Odd lights even slots, i.e. numbers 1, 3, 5; on T50 the test is
                    // reversed.
                    case enExternalType.Odd:
                        for (int i = 0; i < mTableNumberChipsBtnHorizontal.Length; i++)
                        {
                            bool isT50 = UIGame7Root.Instance.CurTableType == enTableType.T50;
                            if ((i % 2 == 0 && !isT50) || (i % 2 != 0 && isT50))
                            {
                                SetNumberButtonShow(i, isShow, blue);
                            }
                        }

                        break;

                    // (i + 1) % 3 picks columns by number: TwoToOne1 lights 1, 4, 7…, TwoToOne2
                    // lights 2, 5, 8…, and TwoToOne3 lights 3, 6, 9….
                    case enExternalType.TwoToOne1:
                        for (int i = 0; i < mTableNumberChipsBtnHorizontal.Length; i++)
                        {
                            if ((i + 1) % 3 == 1)
                            {
                                SetNumberButtonShow(i, isShow, blue);
                            }
                        }

                        break;

                    case enExternalType.TwoToOne2:
                        for (int i = 0; i < mTableNumberChipsBtnHorizontal.Length; i++)
                        {
                            if ((i + 1) % 3 == 2)
                            {
                                SetNumberButtonShow(i, isShow, blue);
                            }
                        }

                        break;

                    case enExternalType.TwoToOne3:
                        for (int i = 0; i < mTableNumberChipsBtnHorizontal.Length; i++)
                        {
                            if ((i + 1) % 3 == 0)
                            {
                                SetNumberButtonShow(i, isShow, blue);
                            }
                        }

                        break;

                    // Applies the Even parity rule to the upper range, with this loop starting at
                    // the midpoint + 1.
                    case enExternalType.BigEven:
                        for (int i = UIGame7Config.GetTableMidNum(UIGame7Root.Instance.CurTableType) + 1;
                             i < mTableNumberChipsBtnHorizontal.Length;
                             i++)
                        {
                            bool isT50 = UIGame7Root.Instance.CurTableType == enTableType.T50;
                            if ((i % 2 == 0 && isT50) || (i % 2 != 0 && !isT50))
                            {
                                SetNumberButtonShow(i, isShow, blue);
                            }
                        }

                        break;

                    // Applies the Odd parity rule to the slots from the midpoint to the end.
                    case enExternalType.BigOdd:
                        for (int i = UIGame7Config.GetTableMidNum(UIGame7Root.Instance.CurTableType);
                             i < mTableNumberChipsBtnHorizontal.Length;
                             i++)
                        {
                            bool isT50 = UIGame7Root.Instance.CurTableType == enTableType.T50;
                            if ((i % 2 != 0 && isT50) || (i % 2 == 0 && !isT50))
                            {
                                SetNumberButtonShow(i, isShow, blue);
                            }
                        }

                        break;

                    // SmallEven and SmallOdd apply the Even and Odd parity rules to the slots
                    // below the midpoint.
                    case enExternalType.SmallEven:
                        for (int i = 0; i < UIGame7Config.GetTableMidNum(UIGame7Root.Instance.CurTableType); i++)
                        {
                            bool isT50 = UIGame7Root.Instance.CurTableType == enTableType.T50;
                            if ((i % 2 == 0 && isT50) || (i % 2 != 0 && !isT50))
                            {
                                SetNumberButtonShow(i, isShow, blue);
                            }
                        }

                        break;

                    case enExternalType.SmallOdd:
                        for (int i = 0; i < UIGame7Config.GetTableMidNum(UIGame7Root.Instance.CurTableType); i++)
                        {
                            bool isT50 = UIGame7Root.Instance.CurTableType == enTableType.T50;
                            if ((i % 2 != 0 && isT50) || (i % 2 == 0 && !isT50))
                            {
                                SetNumberButtonShow(i, isShow, blue);
                            }
                        }

                        break;

                    // Head bets use fixed ranges of ten slots, from Head0 (slots 0–9) through
                    // Head4 (slots 40–49), so they need at least 50 number overlays in both
                    // layouts.
                    case enExternalType.Head0:
                        for (int i = 0; i <= 9; i++)
                        {
                            SetNumberButtonShow(i, isShow, blue);
                        }

                        break;

                    case enExternalType.Head1:
                        for (int i = 10; i <= 19; i++)
                        {
                            SetNumberButtonShow(i, isShow, blue);
                        }

                        break;

                    case enExternalType.Head2:
                        for (int i = 20; i <= 29; i++)
                        {
                            SetNumberButtonShow(i, isShow, blue);
                        }

                        break;

                    case enExternalType.Head3:
                        for (int i = 30; i <= 39; i++)
                        {
                            SetNumberButtonShow(i, isShow, blue);
                        }

                        break;

                    case enExternalType.Head4:
                        for (int i = 40; i <= 49; i++)
                        {
                            SetNumberButtonShow(i, isShow, blue);
                        }

                        break;

                    // The dozens are fixed at slots 0–11, 12–23 and 24–35, i.e. numbers 1–12,
                    // 13–24 and 25–36.
                    case enExternalType.FirstTwelve:
                        for (int i = 0; i < 12; i++)
                        {
                            SetNumberButtonShow(i, isShow, blue);
                        }

                        break;

                    case enExternalType.SecondTwelve:
                        for (int i = 12; i < 24; i++)
                        {
                            SetNumberButtonShow(i, isShow, blue);
                        }

                        break;

                    case enExternalType.ThirdTwelve:
                        for (int i = 24; i < 36; i++)
                        {
                            SetNumberButtonShow(i, isShow, blue);
                        }

                        break;

                    case enExternalType.End:
                        break;
                }
            }
        }

        /// <summary>
        /// Clears the blue sprite from every number overlay and from each external overlay whose
        /// horizontal button exists.
        /// </summary>
        public void RemoveAllBlueImg()
        {
            for (int a = 0; a < mTableNumberChipsBtnHorizontalForLighting.Length; a++)
            {
                SetNumberButtonShow(a, false, null);
            }

            for (int a = 0; a < mTableExternalBtnHorizontalForLighting.Length; a++)
            {
                if (mTableExternalBtnHorizontal[a] == null)
                {
                    continue;
                }

                // The slot is turned back into an enExternalType value because SetExternButtonShow
                // subtracts Begin + 1 again.
                SetExternButtonShow(a + (int)enExternalType.Begin + 1, false, null);
            }
        }

        /// <summary>
        /// Gates clicks and press highlighting; the release handlers ignore it.
        /// </summary>
        public void SetBetStatus(bool bol)
        {
            IsCanClick = bol;
        }

        /// <summary>
        /// Undoes AddClickListener by dropping each button's runtime onClick listeners
        /// (RemoveAllListeners leaves persistent ones) and destroying its UIGame7TableChipsPress.
        /// The external arrays are null-checked here, while the number arrays are expected to be
        /// full.
        /// </summary>
        private void RemoveCliclListener()
        {
            UIGame7TableChipsPress press = null;
            foreach (var item in mTableNumberChipsBtnHorizontal)
            {
                item.onClick.RemoveAllListeners();
                press = item.GetComponent<UIGame7TableChipsPress>();
                if (press != null)
                {
                    Destroy(press);
                }
            }

            foreach (var item in mTableNumberChipsBtnVertical)
            {
                item.onClick.RemoveAllListeners();
                press = item.GetComponent<UIGame7TableChipsPress>();
                if (press != null)
                {
                    Destroy(press);
                }
            }

            foreach (var item in mTableExternalBtnHorizontal)
            {
                if (item != null)
                {
                    item.onClick.RemoveAllListeners();
                    press = item.GetComponent<UIGame7TableChipsPress>();
                    if (press != null)
                    {
                        Destroy(press);
                    }
                }
            }

            foreach (var item in mTableExternalBtnVertical)
            {
                if (item != null)
                {
                    item.onClick.RemoveAllListeners();
                    press = item.GetComponent<UIGame7TableChipsPress>();
                    if (press != null)
                    {
                        Destroy(press);
                    }
                }
            }

            press = null;
        }

        /// <summary>
        /// Wires the listeners and then puts every button into its hidden state, including null
        /// external entries, which ChangeButtonImage skips.
        /// </summary>
        public void Init()
        {
            AddClickListener();

            foreach (var item in mTableNumberChipsBtnHorizontal)
            {
                ChangeButtonImage(item, false);
            }

            foreach (var item in mTableNumberChipsBtnVertical)
            {
                ChangeButtonImage(item, false);
            }

            foreach (var item in mTableExternalBtnHorizontal)
            {
                ChangeButtonImage(item, false);
            }

            foreach (var item in mTableExternalBtnVertical)
            {
                ChangeButtonImage(item, false);
            }
        }

        private void Start()
        {
        }

        /// <summary>
        /// Listener removal comes before the arrays are nulled because RemoveCliclListener walks
        /// them; after that, the arrays, callbacks and tweener references are dropped.
        /// </summary>
        private void OnDestroy()
        {
            RemoveCliclListener();
            mTableNumberChipsBtnHorizontal = null;
            mTableNumberChipsBtnVertical = null;

            mTableExternalBtnHorizontal = null;
            mTableExternalBtnVertical = null;

            mTableNumberChipsBtnHorizontalForLighting = null;
            mTableNumberChipsBtnVerticalForLighting = null;

            mTableExternalBtnHorizontalForLighting = null;
            mTableExternalBtnVerticalForLighting = null;

            onExternClickEvent = null;
            onNumberClickEvent = null;

            ShanShuoTweener1 = null;
            ShanShuoTweener2 = null;
        }
    }
}
