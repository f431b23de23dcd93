/*
 * Switches among four data pages (payout, statistic, history and limit) and keeps at most one of
 * them visible through the shared CurShowingPage reference. MyStart must run first. It finds the
 * page components among the children, initialises the statistic page and hides every page. After
 * that, ShowDataPage, SpecialOpen and OpenDefaultPage choose the visible page by activating or
 * deactivating its GameObject. SetData sends each incoming object to the page named by the enum,
 * and the page classes derive from this same class.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Game7
{
    public class UIGame7DataBase : MonoBehaviour
    {
        public enum enDataPageType
        {
            Payout,
            Statistic,
            History,
            Limit
        }


        #region Private/Protected Filed

        private UIGame7DataPayout mDataPayout;

        private UIGame7DataStatistic mDataStatistic;

        private UIGame7DataHistory mDataHistory;

        private UIGame7DataPayout mDataLimit;

        /// <summary>
        /// The page now visible, or null when none is. ShowDataPage, SpecialOpen and
        /// OpenDefaultPage all check it before acting.
        /// </summary>
        private UIGame7DataBase CurShowingPage;
        #endregion

        #region Public Methods

        public void MyStart()
        {

            mDataPayout = GetComponentInChildren<UIGame7DataPayout>();
            mDataStatistic = GetComponentInChildren<UIGame7DataStatistic>();
            mDataHistory = GetComponentInChildren<UIGame7DataHistory>();
            // The limit page uses the payout component type, so it is taken as the second
            // UIGame7DataPayout found among the children; the first one is the payout page.
            mDataLimit = GetComponentsInChildren<UIGame7DataPayout>()[1];
            // Statistic is the only page initialised here, and this happens before all four pages
            // are hidden.
            mDataStatistic.Init();

            mDataPayout.Close();
            mDataStatistic.Close();
            mDataHistory.Close();
            mDataLimit.Close();
        }


        public bool CurIsStatisticPageOpen()
        {
            return CurShowingPage == mDataStatistic;
        }

        public void OpenDefaultPage()
        {
            // Opens payout only when no page is showing and the scene is horizontal, so it never
            // replaces a page that is already shown.
            if (CurShowingPage == null && UIGame7Root.Instance.GetCurScenceStatus() == ScreenType.HorizontalScreen)
            {
                CurShowingPage = mDataPayout;
                CurShowingPage.Show();
            }
        }

        /// <summary>
        /// Gives the same result as CurIsHistoryPageOpen, exposed as a property.
        /// </summary>
        public bool CurPageIsHistory
        {
            get { return CurShowingPage == mDataHistory; }
        }

        public bool CurIsHistoryPageOpen()
        {
            return CurShowingPage == mDataHistory;
        }

        /// <summary>
        /// Opens a page in non-toggle mode, and only when nothing is showing. Otherwise it returns
        /// false and leaves the current page alone.
        /// </summary>
        public bool SpecialOpen(enDataPageType a)
        {
            if (CurShowingPage == null)
            {
                ShowDataPage(a, false);
                return true;
            }
            return false;
        }

        public void CloseAllPage()
        {
            // Once the reference is cleared, the next ShowDataPage call has nothing to hide, and a
            // toggle call will always open its page.
            CurShowingPage = null;
            mDataHistory.Close();
            mDataStatistic.Close();
            mDataPayout.Close();
            mDataLimit.Close();
        }

        #region Show/Close/SetData
        public void ClearData()
        {
            mDataHistory.ClearData();
        }

        ///接收命令： 展示， 收起
        public bool ShowDataPage(enDataPageType a, bool b)
        {
            UIGame7DataBase tempPage = null;
            // The current page is hidden before the target is chosen, so in toggle mode, picking
            // the page already shown leaves it closed.
            if (CurShowingPage != null) { CurShowingPage.Close(); }
            switch (a)
            {
                case enDataPageType.Payout:
                    {
                        tempPage = mDataPayout; break;
                    }
                case enDataPageType.Statistic:
                    {
                        tempPage = mDataStatistic; break;
                    }

                case enDataPageType.History:
                    {
                        tempPage = mDataHistory; break;
                    }

                case enDataPageType.Limit:
                    {
                        tempPage = mDataLimit; break;
                    }

            }

            // With b true the call acts as a toggle. For example, with History showing,
            // ShowDataPage(History, true) hides it, clears the current page and returns false.
            // With History showing, ShowDataPage(Payout, true) shows payout instead and returns
            // true.
            if (b)
            {
                if (CurShowingPage != tempPage)
                {
                    CurShowingPage = tempPage;
                }
                else
                {
                    CurShowingPage = null;
                    return false;
                }
            }
            else
            {
                CurShowingPage = tempPage;
            }
            // Activating the page object also runs its OnEnable, which for the history page moves
            // both list contents back to the origin.
            CurShowingPage.Show();
            return true;
        }

        /// <summary>
        /// Routes data by page type without changing which page is visible, so a hidden page can be
        /// filled before it is shown.
        /// </summary>
        public void SetData(enDataPageType a, object b)
        {
            switch (a)
            {
                case enDataPageType.Payout:
                    {
                        mDataPayout.SetData(b); break;
                    }
                case enDataPageType.Statistic:
                    {
                        mDataStatistic.SetData(b); break;
                    }

                case enDataPageType.History:
                    {
                        mDataHistory.SetData(b); break;
                    }
                case enDataPageType.Limit:
                    {
                        mDataLimit.SetData(b); break;
                    }
            }
        }

        /// <summary>
        /// Show and Close are private but are called on the child page instances, which C# allows
        /// because the calls come from code inside this class.
        /// </summary>
        private void Show()
        {
            gameObject.SetActive(true);
        }

        private void Close()
        {
            gameObject.SetActive(false);
        }

        /// <summary>
        /// A page's own data; each page reads the object it is given.
        /// </summary>
        public virtual void SetData(object a)
        {
        }
        #endregion
        #endregion

        #region Monobehaviour

        /// <summary>
        /// Releases all page references, including the current page, when the object is destroyed.
        /// </summary>
        private void OnDestroy()
        {
            mDataPayout = null;
            mDataStatistic = null;
            mDataHistory = null;
            mDataLimit = null;
            CurShowingPage = null;
        }
        #endregion
        

       
    }
}
