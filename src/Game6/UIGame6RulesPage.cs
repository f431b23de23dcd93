/*
 * Shows a three-panel rules screen in which next and previous buttons switch which of mPg1, mPg2
 * and mPg3 is visible, and a close button dismisses the screen. Every page change goes through
 * SetPgAct, which plays a click sound and then sets each panel's active flag. Closing goes through
 * the Game6 page manager rather than deactivating this object. Listeners added in Start are
 * removed in OnDestroy.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 规则页面
/// </summary>
namespace Game6
{
    public class UIGame6RulesPage : MonoBehaviour
    {
        [SerializeField] private Button mPage1RightBtn;//下一页按钮
        [SerializeField] private Button mPage2LeftBtn;//上一页按钮
        [SerializeField] private Button mPage2RightBtn;//下一页按钮
        [SerializeField] private Button mPage3LeftBtn;//上一页按钮
        [SerializeField] private Button mCloseButton;//关闭按钮
        [SerializeField] private GameObject mPg1;
        [SerializeField] private GameObject mPg2;
        [SerializeField] private GameObject mPg3;

        /// <summary>
        /// The handlers wired here must match the ones removed in OnDestroy, so a button added to
        /// one list needs adding to the other.
        /// </summary>
        void Start()
        {
            mPage1RightBtn.onClick.AddListener(P1ToP2);
            mPage2LeftBtn.onClick.AddListener(P2ToP1);
            mPage2RightBtn.onClick.AddListener(P2ToP3);

            mPage3LeftBtn.onClick.AddListener(P3ToP2);
            mCloseButton.onClick.AddListener(Close);
        }

        //从P2到P3
        void P2ToP3()
        {
            SetPgAct(false, false, true, false);

        }

        //从P2到1
        void P2ToP1()
        {
            SetPgAct(true, false, false, false);

        }

        //从P3到2
        void P3ToP2()
        {
            SetPgAct(false, true, false, false);

        }

        //从P1到2
        void P1ToP2()
        {
            SetPgAct(false, true, false, false);

        }

        //设置页面显示
        void SetPgAct(bool a, bool b, bool c, bool d)
        {
            // The sound plays once per navigation before the panels change. The first three flags
            // map in order to pages 1 to 3; for example, P2ToP3 passes (false, false, true), so
            // only page 3 stays active.
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(SevenPokerSoundId.SevenPoker_CLICK));
            mPg1.SetActive(a);
            mPg2.SetActive(b);
            mPg3.SetActive(c);
        }

        //关闭页面
        void Close()
        {
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(SevenPokerSoundId.SevenPoker_CLICK));
            // The rules-page key tells the page manager which page to act on.
            UIGame6PageMgr.OpenOrClosePage(UIGame6Config.S_GAME6_RULERPAGE);
        }

        void OnDestroy()
        {
            mPage1RightBtn.onClick.RemoveListener(P1ToP2);//下一页按钮
            mPage2LeftBtn.onClick.RemoveListener(P2ToP1);//上一页按钮
            mPage2RightBtn.onClick.RemoveListener(P2ToP3);//下一页按钮
            mPage3LeftBtn.onClick.RemoveListener(P3ToP2);//上一页按钮
            mCloseButton.onClick.RemoveListener(Close);//关闭按钮
        }
    }
}
