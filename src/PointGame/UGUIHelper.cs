/*
 * Keeps the point-game page prefabs in serialized fields, gives read access to them through
 * getter-only properties, and defines a public static room-page key string. The class is partial,
 * so this part only adds these members to the rest of UGUIHelper. Its two static helpers do no
 * work of their own: they hand object creation and disposal straight to ResManager.
 */
using UnityEngine;

namespace PointGame
{
    public partial class UGUIHelper : RenteZo<UGUIHelper>
    {
        //筹码界面
        public static string S_ROOMPAGE_POINTGAME = "PointGameRoomPage";

        /// <summary>
        /// Each prefab field is filled in the Unity inspector through SerializeField; nothing in
        /// this part assigns them, so a property returns null until a prefab is set there.
        /// </summary>
        [SerializeField]
        private GameObject m_PointGamePagePrefab;

        [SerializeField]
        private GameObject m_PointGameChatPagePrefab;

        [SerializeField]
        private GameObject m_PointGameConfirmPagePrefab;

        [SerializeField]
        private GameObject m_PointGameHistoryPagePrefab;

        [SerializeField]
        private GameObject m_PointGameJackpotPagePrefab;

        [SerializeField]
        private GameObject m_PointGameProfilePagePrefab;

        [SerializeField]
        private GameObject m_PointGameTopTipPagePrefab;

        [SerializeField]
        private GameObject m_PointGameRulesPagePrefab;
        /// <summary>
        /// The eight properties below have getters only, so callers can read each prefab reference
        /// but cannot replace it.
        /// </summary>
        public GameObject PointGameHistoryPagePrefab
        {
            get
            {
                return m_PointGameHistoryPagePrefab;
            }
        }

        public GameObject PointGameChatPagePrefab
        {
            get
            {
                return m_PointGameChatPagePrefab;
            }
        }

        public GameObject PointGameJackpotPagePrefab
        {
            get
            {
                return m_PointGameJackpotPagePrefab;
            }
        }

        public GameObject PointGamePagePrefab
        {
            get
            {
                return m_PointGamePagePrefab;
            }
        }

        public GameObject PointGameProfilePagePrefab
        {
            get
            {
                return m_PointGameProfilePagePrefab;
            }
        }

        public GameObject PointGameRulesPagePrefab
        {
            get
            {
                return m_PointGameRulesPagePrefab;
            }
        }

        public GameObject PointGameTopTipPagePrefab
        {
            get
            {
                return m_PointGameTopTipPagePrefab;
            }
        }

        public GameObject PointGameConfirmPagePrefab
        {
            get
            {
                return m_PointGameConfirmPagePrefab;
            }
        }
        /// <summary>
        /// Only the object's name is handed to ResManager.CacheGameObject, not the object itself; a
        /// null argument throws NullReferenceException before that call is reached.
        /// </summary>
        public static void DestroyGameObject(GameObject onDestroyGameObject)
        {
            ResManager.CacheGameObject(onDestroyGameObject.name);

        }

        /// <summary>
        /// Passes parentGameObject unchanged to ResManager.CreateGameObject and returns whatever
        /// that call returns.
        /// </summary>
        public static GameObject CreateGameObject(GameObject parentGameObject)
        {
            return ResManager.CreateGameObject(parentGameObject);
        }
    }
}
