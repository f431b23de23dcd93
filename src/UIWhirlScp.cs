/*
 * Switches a UI between a horizontal and a vertical layout and keeps paired controls in the two
 * layouts showing the same values. Update polls every frame and passes a direction to WhrilUILst.
 * The direction comes from the accelerometer when portrait autorotation is off, and from the
 * screen's aspect when it is on. OnEnable does the same with a forced change. Start wires
 * InputField, Toggle and ScrollRect listeners between each horizontal/vertical pair, and the
 * ScrollRect ones are added by a coroutine after half a second. m_ENCurForward is the shared state
 * that decides which side of a pair may push its value to the other. Awake, Start and OnDestroy
 * set Unity's Screen autorotation flags according to m_enScreenOrientation and m_MustWhirl.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public sealed class UIWhirlScp : MonoBehaviour
{
    internal enum DisplayDirection
    {
        Horizontal = 0,
        Vertical = 1,
    }

    /// <summary>
    /// This nested enum shares its name with UnityEngine.ScreenOrientation, so the Unity type is
    /// always written fully qualified in this class. LetRight allows landscape rotation only, and
    /// AutoRotation allows all four orientations.
    /// </summary>
    internal enum ScreenOrientation
    {
		None = 0,
        LetRight = 1,
        AutoRotation = 2,
    }

    /// <summary>
    /// One horizontal/vertical pair of objects to keep in step. m_ChangeInUpdate is read only by
    /// the CanvasOrderChange path, where it selects the pairs whose child renderers get their
    /// sorting orders flipped.
    /// </summary>
    [Serializable]
    public class SynchronousData
    {
        public GameObject m_SyncH;
        public GameObject m_SyncV;
        public bool m_ChangeInUpdate = false;
    }

    /// <summary>
    /// Starts with one empty entry, which every loop skips because both of its objects are null.
    /// </summary>
    [SerializeField]
    private List<SynchronousData> m_InputDataSynLst = new List<SynchronousData>() { new SynchronousData() };

    [SerializeField]
    private List<GameObject> m_HorizontalShowLst = new List<GameObject>();

    [SerializeField]
    private List<GameObject> m_VerticalShowLst = new List<GameObject>();

    [SerializeField]
    private List<GameObject> m_SpecialSizeSyncLst = new List<GameObject>();

    /// <summary>
    /// X and Y scale applied to the horizontal object and to m_SpecialSizeSyncLst while the
    /// direction is Vertical. In the horizontal direction they go back to Vector3.one.
    /// </summary>
    [SerializeField]
    private float m_ScalXH = 0.7f;

    [SerializeField]
    private float m_ScalYH = 0.7f;

    /// <summary>
    /// Anchored positions used only when both layouts are the same object and
    /// m_UseNewPositionInSameTarget is set.
    /// </summary>
    [SerializeField]
    private Vector3 m_HorizontalPst = Vector3.zero;

    [SerializeField]
    private Vector3 m_VerticalPst = Vector3.zero;
    [SerializeField]
    private GameObject m_HorizontalGo;

    [SerializeField]
    private GameObject m_VerticalGo;

    [SerializeField]
    private ScreenOrientation m_enScreenOrientation;

    [SerializeField]
    private bool m_MustWhirl;
    /// <summary>
    /// Chooses how two separate layout objects are swapped: by activation, by pushing the hidden
    /// one along local z, or by flipping canvas sorting orders.
    /// </summary>
    private enum ModificationType
    {
        Default,

        AxisZChange,

        CanvasOrderChange,
    }

    [SerializeField]
    private ModificationType m_Modification;

    [SerializeField]
    private bool m_UseNewPositionInSameTarget = false;

    /// <summary>
    /// When set, the accelerometer path in Update and OnEnable returns early, so only the
    /// portrait-autorotation path can change the layout.
    /// </summary>
    [SerializeField]
    private bool m_OnlySceneAutoWhirlCanChange = false;

    private DisplayDirection m_ENCurForward;

    /// <summary>
    /// Cleared in Update when both layout objects are inactive, and set again once either becomes
    /// active. While it is false, WhrilUILst changes nothing on screen but still records the
    /// direction and raises onWhirlChange.
    /// </summary>
    private bool m_bIsCanWhril = true;

    internal delegate void ChangeEvent(DisplayDirection tenNewForward);

    internal event ChangeEvent onWhirlChange;

    private Coroutine m_ScrollRectValueChangeCor = null;

    /// <summary>
    /// An existing List argument is stored by reference, and any other IList is copied. A null list
    /// keeps the current entries. The scale defaults of 1 mean the vertical direction leaves the
    /// scale unchanged unless other values are given.
    /// </summary>
    internal void SetUpWhirl(GameObject tHorizontalGo, GameObject tVerticalGo,
                            IList<SynchronousData> tInputDataSynLst = null,
                            float tScalXH = 1f, float tScalYH = 1f,
                            ScreenOrientation tenScreenOrientation = ScreenOrientation.None,
                            bool tMustWhirl = false)
    {
        m_HorizontalGo = tHorizontalGo;
        m_VerticalGo = tVerticalGo;

        if (tInputDataSynLst != null)
        {
            m_InputDataSynLst = tInputDataSynLst as List<SynchronousData> ?? new List<SynchronousData>(tInputDataSynLst);
        }

        m_ScalXH = tScalXH;
        m_ScalYH = tScalYH;
        m_enScreenOrientation = tenScreenOrientation;
        m_MustWhirl = tMustWhirl;

        Debug.Log("Init now!!!");
    }

    /// <summary>
    /// Runs only when the direction differs from m_ENCurForward or tbMustChange is set. Two
    /// distinct layout objects are swapped according to m_Modification. A single shared object is
    /// repositioned or rescaled instead. After that the show lists are toggled, the special-size
    /// objects rescaled and the table view position carried across. Null layout objects make it
    /// return before anything changes, including m_ENCurForward.
    /// </summary>
    private void WhrilUILst(DisplayDirection tenNewForward, bool tbMustChange = false)
    {
        if (m_HorizontalGo == null || m_VerticalGo == null)
        {
            return;
        }

        if (m_ENCurForward != tenNewForward || tbMustChange)
        {
            if (m_bIsCanWhril)
            {
                if (tbMustChange)
                {
                    Debug.Log("<color=#00ff00> must change now </color>");
                }

                if (m_HorizontalGo != m_VerticalGo)
                {
                    if (m_Modification == ModificationType.Default)
                    {
                        m_HorizontalGo.SetActive(tenNewForward == DisplayDirection.Horizontal);
                        m_VerticalGo.SetActive(tenNewForward == DisplayDirection.Vertical);
                    }
                    else if (m_Modification == ModificationType.AxisZChange)
                    {
                        Vector3 pst = m_HorizontalGo.transform.localPosition;
                        Vector3 pst2 = m_VerticalGo.transform.localPosition;

                        // The hidden layout stays in place in x and y and is moved to z 1234. The
                        // shown one goes back to z 0.
                        pst.z = tenNewForward == DisplayDirection.Horizontal ? 0 : 1234;
                        pst2.z = tenNewForward == DisplayDirection.Vertical ? 0 : 1234;

                        m_HorizontalGo.transform.localPosition = pst;
                        m_VerticalGo.transform.localPosition = pst2;
                    }
                    else if (m_Modification == ModificationType.CanvasOrderChange)
                    {
                        int iSymbol = tenNewForward == DisplayDirection.Horizontal ? 1 : -1;
                        int iSymbol2 = -iSymbol;

						Canvas cvsHind = m_HorizontalGo.GetComponentInParent<Canvas>();
						Canvas cvsVind = m_VerticalGo.GetComponentInParent<Canvas>();

						if (cvsHind != null && cvsVind != null)
						{
							// A zero order cannot change sign, so the canvases fall back to 0 for
							// the shown side and -1 for the other. Otherwise the shown canvas gets
							// a positive order and the hidden one a negative order. For example,
							// going Vertical with H=5 and V=3 gives H=-5 and V=3.
							if (cvsHind.sortingOrder == 0 || cvsVind.sortingOrder == 0)
							{
								cvsHind.sortingOrder = (tenNewForward == DisplayDirection.Horizontal) ? 0 : -1;
								cvsVind.sortingOrder = (tenNewForward == DisplayDirection.Vertical) ? 0 : -1;
							}
							else
							{
								cvsHind.sortingOrder = Mathf.Abs( cvsHind.sortingOrder) * iSymbol;
								cvsVind.sortingOrder = Mathf.Abs(cvsVind.sortingOrder) * iSymbol2;
							}

                            foreach (SynchronousData synInfo in m_InputDataSynLst)
                            {
                                if (synInfo.m_ChangeInUpdate && synInfo.m_SyncH != null && synInfo.m_SyncV != null)
                                {
                                    Renderer[] rondererHxs = synInfo.m_SyncH.GetComponentsInChildren<Renderer>();
                                    Renderer[] rondererVxs = synInfo.m_SyncV.GetComponentsInChildren<Renderer>();

                                    if (rondererHxs != null && rondererVxs != null)
                                    {
                                        foreach (Renderer ren in rondererHxs)
                                        {
                                            // The renderer takes the same sign as its canvas and
                                            // is raised above the canvas if it would not draw
                                            // after it. For example, going Horizontal with canvas
                                            // 5 and renderer 2: 2-5 is not above 0, so the
                                            // renderer becomes 7.
                                            ren.sortingOrder = Mathf.Abs(ren.sortingOrder) * iSymbol;

                                            if (ren.sortingOrder - cvsHind.sortingOrder <= 0)
                                            {
                                                ren.sortingOrder = ren.sortingOrder + cvsHind.sortingOrder;
                                            }
                                        }

                                        foreach (Renderer ren in rondererVxs)
                                        {
                                            ren.sortingOrder = Mathf.Abs(ren.sortingOrder) * iSymbol2;

                                            if (ren.sortingOrder - cvsVind.sortingOrder <= 0)
                                            {
                                                ren.sortingOrder = ren.sortingOrder + cvsVind.sortingOrder;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Both layouts are the same object here, so the swap is done by moving or
                    // scaling that one object instead of switching between two.
                    if (m_UseNewPositionInSameTarget)
                    {
                        try
                        {
                            m_HorizontalGo.GetComponent<RectTransform>().anchoredPosition3D = m_HorizontalPst;
                            m_VerticalGo.GetComponent<RectTransform>().anchoredPosition3D = m_VerticalPst;
                        }
                        catch (Exception ex)
                        {
                            Debug.LogError("error at whril in new position " + ex.Message);
                        }
                    }
                    else
                    {
                        m_HorizontalGo.transform.localRotation = (tenNewForward == DisplayDirection.Vertical) ? Quaternion.Euler(Vector3.zero) :  Quaternion.Euler(Vector3.zero);
                        // The vertical direction shrinks the shared object by m_ScalXH and
                        // m_ScalYH, and the horizontal direction restores unit scale.
                        m_HorizontalGo.transform.localScale = (tenNewForward == DisplayDirection.Vertical) ? new Vector3(m_ScalXH, m_ScalYH, 1f) : Vector3.one;
                    }
                }

                // True for Horizontal. The horizontal show list takes this value and the vertical
                // list takes its inverse, so exactly one list is visible.
                bool bActive = (tenNewForward == DisplayDirection.Horizontal);

                for (int i = 0; i < m_HorizontalShowLst.Count; i++)
                {
                    if (m_HorizontalShowLst[i] != null)
                    {
                        m_HorizontalShowLst[i].SetActive(bActive);
                    }
                }

                for (int i = 0; i < m_VerticalShowLst.Count; i++)
                {
                    if (m_VerticalShowLst[i] != null)
                    {
                        m_VerticalShowLst[i].SetActive(!bActive);
                    }
                }

                Vector3 newScale = (tenNewForward == DisplayDirection.Vertical) ? new Vector3(m_ScalXH, m_ScalYH, 1f) : Vector3.one;

                for (int i = 0; i < m_SpecialSizeSyncLst.Count; i++)
                {
                    if (m_SpecialSizeSyncLst[i] != null)
                    {
                        m_SpecialSizeSyncLst[i].transform.localScale = newScale;
                    }
                }

				// Each panel is found from its layout object's parents. The newly shown panel
				// takes the table view position of the one being hidden, so the scroll place
				// carries across the switch.
				UIRoomSevenPage vroomPanelH = m_HorizontalGo.GetComponentInParent<UIRoomSevenPage>();
				UIRoomSevenPage vroomPanelV = m_VerticalGo.GetComponentInParent<UIRoomSevenPage>();

				if (vroomPanelH != null && vroomPanelV != null)
				{
					if (tenNewForward == DisplayDirection.Horizontal)
					{
                        vroomPanelH.FixTableViewPosio(vroomPanelV.GetPosio());
					}
					else
					{
						vroomPanelV.FixTableViewPosio(vroomPanelH.GetPosio());
					}
				}
            }

            // Recorded outside the m_bIsCanWhril check, so a blocked switch still counts as done
            // and will not be retried until the direction changes again or a forced call arrives.
            m_ENCurForward = tenNewForward;

            if (onWhirlChange != null)
            {
                onWhirlChange(m_ENCurForward);
            }
        }
    }

    /// <summary>
    /// Runs from OnDestroy. It drops the sync list and layout references and stops the scroll-sync
    /// coroutine if it is still waiting. When m_MustWhirl is set, it also leaves the screen on
    /// landscape-only autorotation.
    /// </summary>
    private void CearSource()
    {
        m_InputDataSynLst.Clear();
        m_InputDataSynLst = null;
        m_HorizontalGo = null;
        m_VerticalGo = null;

        if (m_ScrollRectValueChangeCor != null)
        {
            StopCoroutine(m_ScrollRectValueChangeCor);
            m_ScrollRectValueChangeCor = null;
        }

        if (m_MustWhirl)
        {
            Screen.orientation = UnityEngine.ScreenOrientation.AutoRotation;
            Screen.autorotateToPortrait = false;
            Screen.autorotateToLandscapeLeft = true;
            Screen.autorotateToLandscapeRight = true;
            Screen.autorotateToPortraitUpsideDown = false;
        }
    }

    /// <summary>
    /// Reads m_HorizontalGo and m_VerticalGo every frame without null checks, so both must be
    /// assigned before the first Update.
    /// </summary>
    private void Update()
    {
        if (!m_bIsCanWhril)
        {
            if (m_HorizontalGo.activeSelf || m_VerticalGo.activeSelf)
            {
                m_bIsCanWhril = true;
            }
        }

        // A vertical object named SevenPokerRoomPage_V is exempt, so whirling stays allowed for it
        // even while both layouts are hidden.
        if (m_VerticalGo.gameObject.name != "SevenPokerRoomPage_V")
        {
            if (m_bIsCanWhril && (!m_HorizontalGo.activeSelf && !m_VerticalGo.activeSelf))
            {
                m_bIsCanWhril = false;
            }
        }

        if (!Screen.autorotateToPortrait)
        {
            if (m_OnlySceneAutoWhirlCanChange)
            {
                return;
            }

            // Tilt past ±0.8 on x selects Vertical, and past ±0.8 on y selects Horizontal. If both
            // are past the limit, the second call wins. For example, (0.9, -0.85) ends Horizontal.
            // Readings inside both limits leave the layout as it is.
            if (Input.acceleration.x >= 0.8f || Input.acceleration.x <= -0.8f)
            {
                WhrilUILst(DisplayDirection.Vertical);
            }

            if (Input.acceleration.y >= 0.8f || Input.acceleration.y <= -0.8f)
            {
                WhrilUILst(DisplayDirection.Horizontal);
            }
        }
        else
        {
            // With portrait autorotation on, the screen's aspect decides. For example, 1920x1080
            // is wider than tall and gives Horizontal, while 1080x1920 gives Vertical.
            if (Screen.width > Screen.height)
            {
                WhrilUILst(DisplayDirection.Horizontal);
            }
            else
            {
                WhrilUILst(DisplayDirection.Vertical);
            }
        }
    }

    private void Awake()
    {
        // Clearing m_MustWhirl first means only LoginManager.IsVerticalMode decides whether the
        // setup below runs here. SetUpWhirl can set the flag again afterwards.
        m_MustWhirl = false;

        if (LoginManager.IsVerticalMode || m_MustWhirl)
        {
            switch (m_enScreenOrientation)
            {
                case ScreenOrientation.None:
                    break;

                case ScreenOrientation.LetRight:
                    {
                        Screen.orientation = UnityEngine.ScreenOrientation.AutoRotation;
                        Screen.autorotateToPortrait = false;
                        Screen.autorotateToLandscapeLeft = true;
                        Screen.autorotateToLandscapeRight = true;
                        Screen.autorotateToPortraitUpsideDown = false;
                    }
                    break;

                case ScreenOrientation.AutoRotation:
                    {
                        if (m_MustWhirl)
                        {
                            if (Input.acceleration.x >= .8f || Input.acceleration.x <= -.8f)
                            {
                                Screen.orientation = UnityEngine.ScreenOrientation.Portrait;
                            }
                        }
                        else
                        {
                            Screen.orientation = UnityEngine.ScreenOrientation.AutoRotation;
                            Screen.autorotateToPortrait = true;
                            Screen.autorotateToLandscapeLeft = true;
                            Screen.autorotateToLandscapeRight = true;
                            Screen.autorotateToPortraitUpsideDown = true;
                        }
                    }
                    break;

                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Nothing is wired unless vertical mode or m_MustWhirl is set. In that case no sync listeners,
    /// coroutine or panel reset are set up.
    /// </summary>
    private void Start()
    {
        if (!LoginManager.IsVerticalMode && !m_MustWhirl)
        {
            return;
        }

        if (m_MustWhirl)
        {
            switch (m_enScreenOrientation)
            {
                case ScreenOrientation.None:
                    break;

                case ScreenOrientation.LetRight:
                    {
                        Screen.orientation = UnityEngine.ScreenOrientation.AutoRotation;
                        Screen.autorotateToPortrait = false;
                        Screen.autorotateToLandscapeLeft = true;
                        Screen.autorotateToLandscapeRight = true;
                        Screen.autorotateToPortraitUpsideDown = false;
                    }
                    break;

                case ScreenOrientation.AutoRotation:
                    {
                        Screen.orientation = UnityEngine.ScreenOrientation.AutoRotation;
                        Screen.autorotateToPortrait = true;
                        Screen.autorotateToLandscapeLeft = true;
                        Screen.autorotateToLandscapeRight = true;
                        Screen.autorotateToPortraitUpsideDown = true;
                    }
                    break;

                default:
                    break;
            }
        }

        for (int i = 0; i < m_InputDataSynLst.Count; i++)
        {
            if (m_InputDataSynLst[i].m_SyncH != null && m_InputDataSynLst[i].m_SyncV != null)
            {
                InputField inputH = m_InputDataSynLst[i].m_SyncH.GetComponent<InputField>();
                InputField inputV = m_InputDataSynLst[i].m_SyncV.GetComponent<InputField>();

                if (inputH != null && inputV != null)
                {
                    // Each listener copies only while its own side is the current direction.
                    // Setting the other side's text then raises that side's listener, which
                    // ignores it because that side is not current, so the two never echo back and
                    // forth.
                    inputH.onValueChanged.AddListener((string value) =>
                    {
                        if (m_ENCurForward == DisplayDirection.Horizontal)
                        {
                            inputV.text = value;
                        }
                    });

                    inputV.onValueChanged.AddListener((string value) =>
                    {
                        if (m_ENCurForward == DisplayDirection.Vertical)
                        {
                            inputH.text = value;
                        }
                    });
                }
                else
                {
                    // Toggles are checked only for pairs whose objects are not both InputFields.
                    Toggle toggleH = m_InputDataSynLst[i].m_SyncH.GetComponent<Toggle>();
                    Toggle toggleV = m_InputDataSynLst[i].m_SyncV.GetComponent<Toggle>();

                    if (toggleH != null && toggleV != null)
                    {
                        toggleH.onValueChanged.AddListener((bool isOn) =>
                        {
                            if (m_ENCurForward == DisplayDirection.Horizontal)
                            {
                                toggleV.isOn = isOn;
                            }
                        });

                        toggleV.onValueChanged.AddListener((bool isOn) =>
                        {
                            if (m_ENCurForward == DisplayDirection.Vertical)
                            {
                                toggleH.isOn = isOn;
                            }
                        });
                    }
                }
            }
        }

        // The handle is kept so CearSource can stop the coroutine if the object is destroyed
        // within its half-second wait.
        m_ScrollRectValueChangeCor = StartCoroutine(SyncScrollRectCor());

        // Both panels are looked up from the layout objects' parents, and the flag passed to Reset
        // differs between the horizontal and vertical panel.
        UIRoomSevenPage roomPanelH = m_HorizontalGo.GetComponentInParent<UIRoomSevenPage>();

        if (roomPanelH != null)
        {
            roomPanelH.Reset("6", true);
        }

        UIRoomSevenPage roomPanelV = m_VerticalGo.GetComponentInParent<UIRoomSevenPage>();

        if (roomPanelV != null)
        {
            roomPanelV.Reset("6", false);
        }
    }

    private void OnDestroy()
    {
        CearSource();
    }

    internal DisplayDirection GetCurDD()
    {
        return m_ENCurForward;
    }

    /// <summary>
    /// Expects each button to have children named Image and Text. The selected button shows its
    /// Image and takes selectedColor, and the other hides its Image and takes unselectedColor.
    /// </summary>
    private void SetButtonSelected(Button selectedBtn, Button unselectedBtn, Color selectedColor, Color unselectedColor)
    {
        selectedBtn.transform.Find("Image").gameObject.SetActive(true);
        selectedBtn.transform.Find("Text").GetComponent<Text>().color = selectedColor;
        unselectedBtn.transform.Find("Image").gameObject.SetActive(false);
        unselectedBtn.transform.Find("Text").GetComponent<Text>().color = unselectedColor;
    }

    /// <summary>
    /// Waits half a second before wiring, so ScrollRects on pairs are linked later than the input
    /// and toggle pairs wired directly in Start.
    /// </summary>
    private IEnumerator SyncScrollRectCor()
    {
        yield return new WaitForSeconds(0.5f);

        for (int i = 0; i < m_InputDataSynLst.Count; i++)
        {
            if (m_InputDataSynLst[i].m_SyncH == null || m_InputDataSynLst[i].m_SyncV == null)
            {
                continue;
            }

            ScrollRect scrollH = m_InputDataSynLst[i].m_SyncH.GetComponent<ScrollRect>();
            ScrollRect scrollV = m_InputDataSynLst[i].m_SyncV.GetComponent<ScrollRect>();

            if (scrollH != null && scrollV != null)
            {
                // Only the vertical normalized position is mirrored. Each side keeps its own x, so
                // horizontal scrolling stays independent.
                scrollH.onValueChanged.AddListener((Vector2 pos) =>
                {
                    if (scrollV != null)
                    {
                        scrollV.normalizedPosition = new Vector2(scrollV.normalizedPosition.x, pos.y);
                    }
                });

                scrollV.onValueChanged.AddListener((Vector2 pos) =>
                {
                    if (scrollH != null)
                    {
                        scrollH.normalizedPosition = new Vector2(scrollH.normalizedPosition.x, pos.y);
                    }
                });
            }
        }

        // Cleared once wiring is done, so CearSource does not try to stop a finished coroutine.
        m_ScrollRectValueChangeCor = null;
    }

    /// <summary>
    /// Every branch here passes true, so re-enabling reapplies the layout even when the direction
    /// has not changed. When neither m_MustWhirl nor vertical mode is set, Horizontal is forced.
    /// </summary>
    private void OnEnable()
    {
        if (m_MustWhirl)
        {
            if (Screen.width > Screen.height)
            {
                WhrilUILst(DisplayDirection.Horizontal, true);
            }
            else
            {
                WhrilUILst(DisplayDirection.Vertical, true);
            }
        }
        else if (LoginManager.IsVerticalMode)
        {
            if (!Screen.autorotateToPortrait)
            {
                if (m_OnlySceneAutoWhirlCanChange)
                {
                    return;
                }

                // Same tilt rule as in Update: x past ±0.8 gives Vertical, y past ±0.8 gives
                // Horizontal, and Horizontal wins when both are past the limit.
                if (Input.acceleration.x >= 0.8f || Input.acceleration.x <= -0.8f)
                {
                    WhrilUILst(DisplayDirection.Vertical, true);
                }

                if (Input.acceleration.y >= 0.8f || Input.acceleration.y <= -0.8f)
                {
                    WhrilUILst(DisplayDirection.Horizontal, true);
                }
            }
            else
            {
                if (Screen.width > Screen.height)
                {
                    WhrilUILst(DisplayDirection.Horizontal, true);
                }
                else
                {
                    WhrilUILst(DisplayDirection.Vertical, true);
                }
            }
        }
        else
        {
            WhrilUILst(DisplayDirection.Horizontal, true);
        }
    }

    private void OnDisable()
    {
        if (m_VerticalGo != null && m_HorizontalGo != null)
        {
			Debug.LogError("m_VerticalGo" + m_VerticalGo.gameObject);

			// Only for the SevenPokerRoomPage_V layout, both panels' table views are set back to
			// position 0. Here the components are read from the layout objects themselves rather
			// than from their parents.
			if (m_VerticalGo.gameObject.name == "SevenPokerRoomPage_V")
			{
				UIRoomSevenPage homePenelHor = m_HorizontalGo.GetComponent<UIRoomSevenPage>();
				UIRoomSevenPage homePenelVer = m_VerticalGo.GetComponent<UIRoomSevenPage>();

				if (homePenelHor != null && homePenelVer != null)
				{
                    homePenelHor.FixTableViewPosio(0);
                    homePenelVer.FixTableViewPosio(0);
				}
			}
        }
    }
}
