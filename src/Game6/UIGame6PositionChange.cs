/*
 * Switches the Game6 screen between a horizontal and a vertical layout. It tweens each live UI
 * element, found by path under this object, toward the matching child of one of two template
 * hierarchies. On a switch, either through UIPositionChange or the toggle button, it records the
 * new layout, stops running tweens, then walks the template's top, mid and down groups in that
 * order. Each element gets a half-second move and rotate tween while its size and scale are copied
 * at once. Every started tweener goes into one shared list so a later switch or re-enable can stop
 * them, and onWhirlEvent is raised once the tweens have started.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace Game6
{
    /// <summary>
    /// UIGame6Game的组件
    /// 负责横屏和竖屏的切换
    /// </summary>
    public class UIGame6PositionChange : RenteZo<UIGame6PositionChange>
    {
        /// <summary>
        /// Layout ids; HorizontalScreen is the enum's default value, so curPositionType starts as
        /// horizontal and a first request for HorizontalScreen returns without doing anything.
        /// </summary>
        public enum enPositionType
        {
            /// <summary>
            /// 横屏
            /// </summary>
            HorizontalScreen,
            /// <summary>
            /// 竖屏
            /// </summary>
            VerticalScreen
        }

        public delegate void HandleUIWhirlDelegate();

        [SerializeField]
        private Button mChangeButton;

        /// <summary>
        /// Template for the horizontal layout: child 0 holds the top targets, child 1 the mid
        /// targets, child 2 the down targets, all read by index rather than by name.
        /// </summary>
        [SerializeField]
        private Transform mHorizontalTf;

        /// <summary>
        /// Must use the same child order as mHorizontalTf, since both go through the same
        /// index-based lookups.
        /// </summary>
        [SerializeField]
        private Transform mVerticalTf;

        //第一个jackpottext物体
        private const int FIRST_JACKPOT_TEXT_POSITION_X = - 156;
        /// <summary>
        /// Local anchor for child 5 of the jackpot text container; ResetJackpotTextColumn offsets
        /// children 5 to 9 from this point.
        /// </summary>
        private const int FIRST_JACKPOT_TEXT_POSITION_Y = 95;
        //动画时间
        private const float TIME_DOTWEEN= 0.5f;

        /// <summary>
        /// Written before the top, mid and down passes so that ResetJackpotTextColumn reads the
        /// layout being switched to.
        /// </summary>
        private enPositionType curPositionType;

        /// <summary>
        /// 发出轮盘动画事件
        /// </summary>
        public HandleUIWhirlDelegate onWhirlEvent;

        /// <summary>
        /// 记录tween
        /// </summary>
        private List<Tweener> tweenerLst = new List<Tweener>();

        /// <summary>
        /// 下面的位置改变
        /// </summary>
        /// <param name="tfTarget"></param>
        private void UIDownPositionChange(Transform tfTarget)
        {
            // Child 2 of the template is the down group; its children 0 to 7 are matched by index
            // to the paths below, so their order must not change.
            Transform tf = tfTarget.GetChild(2);

#region 按钮
            //- Double按钮被拆成了两个按钮
            DoPositionChange("Down/DoubleButton", tf.GetChild(0));
            //- coin按钮
            DoPositionChange("Down/CoinButton", tf.GetChild(1));
#endregion

            //- 下面的bar
            DoPositionChange("Down/DownBar/DownBg", tf.GetChild(2));

            //- roomIdText
            DoPositionChange("Down/DownBar/RoomIdText", tf.GetChild(3));

            // - playerNameText
            DoPositionChange("Down/DownBar/PlayerNameText", tf.GetChild(4));

            //- cashText
            DoPositionChange("Down/DownBar/CashText", tf.GetChild(5));

            //- roomUniqueIDText
            DoPositionChange("Down/DownBar/RoomUniqueIdText", tf.GetChild(6));

            //- gamebutton节点
            DoPositionChange("Down/GameButton", tf.GetChild(7));
        }

        public enPositionType CurPositionType
        {
            get
            {
                return curPositionType;
            }
        }

        private void UIMidPositionChange(Transform tfTarget)
        {
            // Child 1 of the template holds the mid targets: bet text, jackpot text container,
            // then the centre.
            Transform tf = tfTarget.GetChild(1);
            //- betText和jackportext
            DoPositionChange("Mid/BetAndJackpotText/BetText", tf.GetChild(0));
            DoPositionChange("Mid/BetAndJackpotText/JackpotText", tf.GetChild(1));

            // Runs after the JackpotText container itself starts moving; the column children are
            // tweened in local space, so they travel with the container.
            ResetJackpotTextColumn();

            //- jackpot的游戏paster 中间
            DoPositionChange("Mid/Center", tf.GetChild(2));
        }

        void OnDisable()
        {
            mChangeButton.onClick.RemoveListener(HandleChangeButtonClick);
        }

        public float DotweenTime
        {
            get { return TIME_DOTWEEN; }
        }

        void OnDestroy()
        {
            mChangeButton = null;
            mHorizontalTf = null;
            mVerticalTf = null;
            onWhirlEvent = null;
        }

        /// <summary>
        /// 调整fjackpottext文字位置，和插入动画
        /// </summary>
        private void ResetJackpotTextColumn()
        {
            // Works only on children 5 to 9 of the live jackpot text container; children 0 to 4
            // are not repositioned here.
            Transform tf = transform.Find("Mid/BetAndJackpotText/JackpotText");

            // The size of child 0 sets the grid step: its height spaces the rows and, in the
            // horizontal layout, its width shifts the second column to the right.
            Vector2 vJackptSize = tf.GetChild(0).GetComponent<RectTransform>().sizeDelta;

            Vector3 targetPos;
            // With a 200x30 entry, vertical puts child 5 at (-156, 95 - 150) = (-156, -55), below
            // five rows; horizontal puts it at (-156 + 200, 95) = (44, 95), starting a second
            // column beside the first.
            if (curPositionType == enPositionType.VerticalScreen)
            {
                targetPos = new Vector3(FIRST_JACKPOT_TEXT_POSITION_X, FIRST_JACKPOT_TEXT_POSITION_Y - vJackptSize.y * 5);
            }
            else
            {
                targetPos = new Vector3(FIRST_JACKPOT_TEXT_POSITION_X + vJackptSize.x, FIRST_JACKPOT_TEXT_POSITION_Y);
            }
            DoLocalPositionChange(tf.GetChild(5), targetPos);

            // Each later child sits one row below the one before; with row height 30 in the
            // horizontal layout, child 9 lands at (44, 95 - 4 * 30) = (44, -25).
            for (int i = 6; i < 10; i++)
            {
                // The row offset is nValue - 5, so child 6 is one row below child 5 and child 9 is
                // four rows below.
                int nValue = i;
                DoLocalPositionChange(tf.GetChild(nValue), targetPos - new Vector3(0 , vJackptSize.y * (nValue - 5)));
            }
        }

        /// <summary>
        /// UI位置变换
        /// </summary>
        /// <param name="type"></param>
        public void UIPositionChange(enPositionType type)
        {
            // A request for the current layout returns before stopping tweens or raising
            // onWhirlEvent.
            if (type == curPositionType)
            {
                return;
            }

            /// 先停止
            StopTween();

            // Earlier tweens were stopped and the list cleared above, so from here the list holds
            // only the tweens of this switch.
            Transform tfTarget = null;
            // Set before the passes below, because ResetJackpotTextColumn chooses the column shape
            // from this field.
            curPositionType = type;
            switch (type)
            {
                case enPositionType.HorizontalScreen:
                    {
                        tfTarget = mHorizontalTf;

                        break;
                    }
                case enPositionType.VerticalScreen:
                    {
                        tfTarget = mVerticalTf;
                        break;
                    }
                default:
                    // An unknown value falls back to the horizontal template and logs an error,
                    // but curPositionType still keeps the unknown value.
                    tfTarget = mHorizontalTf;
                    UnityEngine.Debug.LogError("positon change error! cur position tye is " + type);
                    break;
            }

            // Each pass only starts tweens, so the top, mid and down groups all animate together
            // over the same half second.
            UITopPositionChange(tfTarget);
            UIMidPositionChange(tfTarget);
            UIDownPositionChange(tfTarget);

            // Raised right after the tweens start, not when they finish; DotweenTime exposes the
            // tween length for listeners that need it.
            if (onWhirlEvent != null)
            {
                onWhirlEvent();
            }
        }

        /// <summary>
        /// top改变位置
        /// </summary>
        /// <param name="tfTarget"></param>
        private void UITopPositionChange(Transform tfTarget)
        {
            // Template child 0 holds the top targets: child 0 for the whole Top node, child 1 for
            // the broadcast icon.
            Transform tf = tfTarget.GetChild(0);
            DoPositionChange("Top", tf.GetChild(0));
            DoPositionChange("Top/Broadcast/Icon", tf.GetChild(1));
        }

        /// <summary>
        /// 执行移动变换
        /// </summary>
        /// <param name="tfCur"></param>
        /// <param name="targetPosition"></param>
        private void DoLocalPositionChange(Transform tfCur, Vector3 targetPosition)
        {
            // Moves in local coordinates and sets the exact target position on completion; the
            // tweener is recorded so StopTween can reach it.
            Tweener tween = tfCur.DOLocalMove(targetPosition, TIME_DOTWEEN).OnComplete(() =>
            {
                tfCur.localPosition = targetPosition;
            });

            tweenerLst.Add(tween);
        }

        void OnEnable()
        {
            // The listener is added on enable and removed in OnDisable, so re-enabling does not
            // register the click handler twice.
            mChangeButton.onClick.AddListener(HandleChangeButtonClick);
            // Tweens left over from before the disable are stopped and the list emptied.
            StopTween();
        }

        /// <summary>
        /// UI位置变换
        /// </summary>
        /// <param name="type"></param>
        public void UIPositionChangeForMobileAuto(enPositionType type)
        {
            // Same sequence as UIPositionChange: skip when unchanged, stop tweens, set the layout,
            // move top, mid and down, then raise onWhirlEvent.
            if (type == curPositionType)
            {
                return;
            }

            /// 先停止
            StopTween();

            Transform tfTarget = null;
            curPositionType = type;
            switch (type)
            {
                case enPositionType.HorizontalScreen:
                    {
                        tfTarget = mHorizontalTf;

                        break;
                    }
                case enPositionType.VerticalScreen:
                    {
                        tfTarget = mVerticalTf;
                        break;
                    }
                default:
                    tfTarget = mHorizontalTf;
                    UnityEngine.Debug.LogError("positon change error! cur position tye is " + type);
                    break;
            }

            UITopPositionChange(tfTarget);
            UIMidPositionChange(tfTarget);
            UIDownPositionChange(tfTarget);

            if (onWhirlEvent != null)
            {
                onWhirlEvent();
            }
        }

        /// <summary>
        /// 停止tween动画
        /// </summary>
        private void StopTween()
        {
            // Each recorded tweener is passed to DOTween.Kill with complete set to true, then the
            // list is emptied for the next switch.
            if (tweenerLst.Count > 0)
            {
                for (int i = 0; i < tweenerLst.Count; i++)
                {
                    DOTween.Kill(tweenerLst[i], true);
                }

                tweenerLst.Clear();
            }
        }

        /// <summary>
        /// 执行移动变换
        /// </summary>
        /// <param name="name"></param>
        /// <param name="tfTarget"></param>
        private void DoPositionChange(string name , Transform tfTarget)
        {
            // The path is relative to this object; an element that is not found is skipped without
            // error and adds no tweens.
            Transform tfCur = transform.Find(name);

            if (tfCur == null)
            {
                return;
            }

            // World-space move; the completion callback reads tfTarget.position again, so the
            // element ends wherever the template is at that moment.
            Tweener tween = tfCur.DOMove(tfTarget.position, TIME_DOTWEEN).OnComplete(() =>
            {
                tfCur.position = tfTarget.position;
            });

            tweenerLst.Add(tween);

            // The rotation tween eases toward the template's Euler angles, then copies the
            // template's exact rotation on completion.
            tween = tfCur.DORotate(tfTarget.rotation.eulerAngles, TIME_DOTWEEN).OnComplete(() =>
            {
                tfCur.rotation = tfTarget.rotation;
            });

            tweenerLst.Add(tween);
            // Size and scale are not animated: they jump to the template's values at the start
            // while position and rotation ease in; both objects need a RectTransform.
            tfCur.GetComponent<RectTransform>().sizeDelta = tfTarget.GetComponent<RectTransform>().sizeDelta;
            tfCur.localScale = tfTarget.localScale;
        }

#region Event
        /// <summary>
        /// 改变button点击
        /// </summary>
        private void HandleChangeButtonClick()
        {
            // Toggles between the two layouts; any current state other than horizontal switches to
            // horizontal.
            if (curPositionType == enPositionType.HorizontalScreen)
            {
                UIPositionChange(enPositionType.VerticalScreen);
            }
            else
            {
                UIPositionChange(enPositionType.HorizontalScreen);
            }
        }
#endregion

        void Start()
        {

        }
    }
}
