/*
 * Counts a jackpot amount up from zero on screen, then plays a star effect and, when opened
 * through ShowInfo, hides the page after a delay. SetGrandJackPotShowPanelLastTime stores the
 * start time, end time and target. Update reads them every frame through ShowNumberText. A tap on
 * the close mask skips the count straight to the final amount.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
namespace PointGame
{
    public class UIPointWinJackpotPage : MonoBehaviour
    {
        [SerializeField] private Text mContentText;
        [SerializeField] GameObject mAnimatorGameObject;
        [SerializeField] private Button mCloseMask;
        [SerializeField] private ParticleSystem mPiaodaiPS;
        private float mShowNumberEndTime;
        private float mShowNumberStartTime;
        private int mShowMoney;
        private int mClosetTouchTime;

        void OnDisable()
        {
        }


        IEnumerator PlayGrandJackPotShowStarEffect(float delta)
        {
            yield return new WaitForSeconds(delta);
            EffectManager.Play(EffectManager.GrandJackpotStar);
        }

        private void ShowNumberText()
        {
            // The elapsed fraction uses unscaled real time, and Mathf.Lerp clamps it to 0..1. For
            // example, a target of 1500 at halfway gives 750, shown as "0750".
            int currentShowMoney = (int)Mathf.Lerp(0, mShowMoney, (Time.realtimeSinceStartup - mShowNumberStartTime) / (mShowNumberEndTime - mShowNumberStartTime));
            // Forces the exact target once the end is reached, including an empty window when
            // pDelta is 2 or less.
            if (Time.realtimeSinceStartup >= mShowNumberEndTime)
            {
                currentShowMoney = mShowMoney;
            }
            int length = mShowMoney.ToString().Length;
            mContentText.text = currentShowMoney.ToString().PadLeft(length, '0');
        }

        void Update()
        {
            ShowNumberText();
        }

        void OnEnable()
        {
        }

        public void SetGrandJackPotShowPanelLastTime(int pMoney, float pDelta)
        {
            // The count ends 2 seconds before pDelta, so the full amount is on screen before the
            // star effect plays.
            mShowNumberEndTime = pDelta - 2 + Time.realtimeSinceStartup;
            mShowNumberStartTime = Time.realtimeSinceStartup;
            mShowMoney = pMoney;
            ShowNumberText();
            if (mPiaodaiPS != null) { mPiaodaiPS.Play(); }
            StartCoroutine(PlayGrandJackPotShowStarEffect(pDelta));
        }

        // Counts the win up as SetGrandJackPotShowPanelLastTime does; the page closes after the seconds given.
        public void ShowInfo(long pMoney, float pDelta)
        {
            SetGrandJackPotShowPanelLastTime((int)pMoney, pDelta);
            StartCoroutine(HideAfter(pDelta));
        }

        IEnumerator HideAfter(float delta)
        {
            yield return new WaitForSeconds(delta);
            UIManager.HidePage(UGUIHelper.S_WINJACKPOTPAGE_POINTGAME);
        }

        private void mCloseMaskBtn()
        {
            // The inner if is the whole body of this one, so a tap acts only while the count runs
            // or within 0.2 seconds after it ends.
            if (mClosetTouchTime == 0)
            if (Time.realtimeSinceStartup < mShowNumberEndTime + 0.2f)
            {
                // Moving the end time into the past makes ShowNumberText show the full amount now
                // and on every later Update.
                mShowNumberEndTime = Time.realtimeSinceStartup - 1;
                ShowNumberText();
                mAnimatorGameObject.SetActive(false);
            }
        }
        void OnDestroy()
        {
            mContentText = null;
            mAnimatorGameObject = null;
            mPiaodaiPS = null;
        }

        void Start()
        {
            mCloseMask.onClick.AddListener(mCloseMaskBtn);
        }
    }

}
