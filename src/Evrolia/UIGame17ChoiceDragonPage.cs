/*
 * Runs a dragon-choice screen that exists in a horizontal and a vertical layout at the same time,
 * so every step is applied to both sets of serialized references. Button clicks turn an array
 * index into an entry of GameValueManager.SELECT_DRAGON_TYPE and pass it to UIGame17Root.
 * PlayDragonAni finds the animation and fire particle for a type name in each layout and starts
 * one coroutine per layout. Only the horizontal coroutine plays sound and runs the caller's
 * callback. StopDragonAni stops both coroutines and resets every animation and particle, and
 * SetDragonSelectButton calls it before showing the count. Particle sorting is matched to the
 * canvases on enable and whenever m_whirlScp reports a layout change.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace Evrolia
{
    public sealed class UIGame17ChoiceDragonPage : MonoBehaviour
    {
        /* Fields - v */
        // Notifies when the game size ratio changes
        [SerializeField] private UIWhirlScp m_whirlScp;

        /// <summary>
        /// Horizontal-layout references. PlayDragonAni pairs each colour's animation with that
        /// colour's fire particle, and either may be left unassigned because every use is
        /// null-checked.
        /// </summary>
        [Header("Horizontal")]
        // Choice Dragon button
        [SerializeField] private Button[] m_ChoiceDragonButton;
        // Dragon animation
        [SerializeField] private UISpriteAnimation m_DragonWhiteAni;
        [SerializeField] private UISpriteAnimation m_DragonRedAni;
        [SerializeField] private UISpriteAnimation m_DragonBlackAni;
        [SerializeField] private UISpriteAnimation m_DragonYellowAni;
        [SerializeField] private UISpriteAnimation m_DragonBlueAni;
        // Dragon fire particle
        [SerializeField] private ParticleSystem m_DragonFireWhitePS;
        [SerializeField] private ParticleSystem m_DragonFireRedPS;
        [SerializeField] private ParticleSystem m_DragonFireBlackPS;
        [SerializeField] private ParticleSystem m_DragonFireBluePS;
        [SerializeField] private ParticleSystem m_DragonFireYellowPS;
        [SerializeField] private Canvas m_DragonCanvas;

        // Free Game Allow Time At Current Select
        [SerializeField] private UIGame17ImageNumberText m_FreeGameAllowTimeAtSelectText;

        /// <summary>
        /// Vertical-layout references that mirror the horizontal block one for one. PlayDragonAni,
        /// StopDragonAni and SetFreeGameLeftValue update them alongside their horizontal twins.
        /// </summary>
        [Header("Vertical")]
        [Space(10)]
        // Choice Dragon button
        [SerializeField] private Button[] m_ChoiceDragonButtonV;
        // Dragon animation
        [SerializeField] private UISpriteAnimation m_DragonWhiteAniV;
        [SerializeField] private UISpriteAnimation m_DragonRedAniV;
        [SerializeField] private UISpriteAnimation m_DragonBlackAniV;
        [SerializeField] private UISpriteAnimation m_DragonYellowAniV;
        [SerializeField] private UISpriteAnimation m_DragonBlueAniV;
        // Dragon fire particle
        [SerializeField] private ParticleSystem m_DragonFireWhitePSV;
        [SerializeField] private ParticleSystem m_DragonFireRedPSV;
        [SerializeField] private ParticleSystem m_DragonFireBlackPSV;
        [SerializeField] private ParticleSystem m_DragonFireBluePSV;
        [SerializeField] private ParticleSystem m_DragonFireYellowPSV;
        [SerializeField] private Canvas m_DragonCanvasV;

        // Free Game Allow Time At Current Select
        [SerializeField] private UIGame17ImageNumberText m_FreeGameAllowTimeAtSelectTextV;
        /// <summary>
        /// Handles to the two coroutines last started by PlayDragonAni, kept so that StopDragonAni
        /// can stop them.
        /// </summary>
        private Coroutine _curAniCor = null;
        private Coroutine _curAniCorV = null;
        /* Fields - ^ */

        /* Method - v */
        void Start()
        {
            // Both button arrays are wired to the same handler, so button i in either layout makes
            // the same choice.
            if (m_ChoiceDragonButton != null)
            {
                // Choice dragon button event
                for (int i = 0; i < m_ChoiceDragonButton.Length; i++)
                {
                    // The loop variable is copied because a C# for-loop variable is shared by all
                    // iterations. Capturing i directly would give every lambda the value left
                    // after the loop ends.
                    int index = i;
                    m_ChoiceDragonButton[i].onClick.AddListener(() =>
                    {
                        ChoiceDragonButtonClickEvent(index);
                    });
                }
            }

            if (m_ChoiceDragonButtonV != null)
            {
                // Choice dragon button event
                for (int i = 0; i < m_ChoiceDragonButtonV.Length; i++)
                {
                    int index = i;
                    m_ChoiceDragonButtonV[i].onClick.AddListener(() =>
                    {
                        ChoiceDragonButtonClickEvent(index);
                    });
                }
            }
            // Dragon fire order layer change
            if (m_whirlScp != null)
            {
                // On each layout-direction change the particle sorting is matched to the canvases
                // again.
                m_whirlScp.onWhirlChange += GameSizeChagneEvent;
            }
        }

        #region Inner Method

        // Dragon select button setting
        public void SetDragonSelectButton(int number)
        {
            // Animations and fire are stopped before the count is shown, so the choice screen
            // starts with no dragon playing.
            StopDragonAni();
            SetFreeGameLeftValue(number);
        }

        /// <summary>
        /// Type names are matched against SELECT_DRAGON_TYPE with CompareTo(...) == 0. A name that
        /// matches no entry leaves all four references null, and the coroutines then skip straight
        /// to the callback. A null name throws at the first CompareTo call.
        /// </summary>
        public void PlayDragonAni(string name, System.Action p)
        {
            UISpriteAnimation ani = null;
            ParticleSystem fire = null;

            UISpriteAnimation aniV = null;
            ParticleSystem fireV = null;

            if (name.CompareTo(GameValueManager.SELECT_DRAGON_TYPE[(int)eSelectDragonIndex.White]) == 0)
            {
                ani = m_DragonWhiteAni;
                fire = m_DragonFireWhitePS;

                aniV = m_DragonWhiteAniV;
                fireV = m_DragonFireWhitePSV;
            }
            else if (name.CompareTo(GameValueManager.SELECT_DRAGON_TYPE[(int)eSelectDragonIndex.Red]) == 0)
            {
                ani = m_DragonRedAni;
                fire = m_DragonFireRedPS;

                aniV = m_DragonRedAniV;
                fireV = m_DragonFireRedPSV;
            }
            else if (name.CompareTo(GameValueManager.SELECT_DRAGON_TYPE[(int)eSelectDragonIndex.Black]) == 0)
            {
                ani = m_DragonBlackAni;
                fire = m_DragonFireBlackPS;

                aniV = m_DragonBlackAniV;
                fireV = m_DragonFireBlackPSV;
            }
            else if (name.CompareTo(GameValueManager.SELECT_DRAGON_TYPE[(int)eSelectDragonIndex.Yellow]) == 0)
            {
                ani = m_DragonYellowAni;
                fire = m_DragonFireYellowPS;

                aniV = m_DragonYellowAniV;
                fireV = m_DragonFireYellowPSV;
            }
            else if (name.CompareTo(GameValueManager.SELECT_DRAGON_TYPE[(int)eSelectDragonIndex.Blue]) == 0)
            {
                ani = m_DragonBlueAni;
                fire = m_DragonFireBluePS;

                aniV = m_DragonBlueAniV;
                fireV = m_DragonFireBluePSV;
            }

            // Only the horizontal run gets the callback and the sound flag, so the sound plays
            // once and the callback fires once even though both layouts animate.
            _curAniCor = StartCoroutine(AniFireProcess(ani, fire, p, true));
            _curAniCorV = StartCoroutine(AniFireProcess(aniV, fireV));
        }

        // Stop all dragon animation
        public void StopDragonAni()
        {
            // The coroutines are stopped first, so a running sequence cannot switch a fire
            // particle back on after it is hidden below.
            if (_curAniCor != null)
            {
                StopCoroutine(_curAniCor);
            }

            if (_curAniCorV != null)
            {
                StopCoroutine(_curAniCorV);
            }

            // For each colour in both layouts, the animation is stopped, and the fire particle is
            // stopped and its GameObject deactivated. Unassigned references are skipped.
            if (m_DragonWhiteAni != null)
            {
                m_DragonWhiteAni.Stop();
            }

            if (m_DragonWhiteAniV != null)
            {
                m_DragonWhiteAniV.Stop();
            }

            if (m_DragonFireWhitePS != null)
            {
                m_DragonFireWhitePS.Stop();
                m_DragonFireWhitePS.gameObject.SetActive(false);
            }

            if (m_DragonFireWhitePSV != null)
            {
                m_DragonFireWhitePSV.Stop();
                m_DragonFireWhitePSV.gameObject.SetActive(false);
            }

            if (m_DragonRedAni != null)
            {
                m_DragonRedAni.Stop();
            }

            if (m_DragonRedAniV != null)
            {
                m_DragonRedAniV.Stop();
            }

            if (m_DragonFireRedPS != null)
            {
                m_DragonFireRedPS.Stop();
                m_DragonFireRedPS.gameObject.SetActive(false);
            }

            if (m_DragonFireRedPSV != null)
            {
                m_DragonFireRedPSV.Stop();
                m_DragonFireRedPSV.gameObject.SetActive(false);
            }

            if (m_DragonBlackAni != null)
            {
                m_DragonBlackAni.Stop();
            }

            if (m_DragonBlackAniV != null)
            {
                m_DragonBlackAniV.Stop();
            }

            if (m_DragonFireBlackPS != null)
            {
                m_DragonFireBlackPS.Stop();
                m_DragonFireBlackPS.gameObject.SetActive(false);
            }

            if (m_DragonFireBlackPSV != null)
            {
                m_DragonFireBlackPSV.Stop();
                m_DragonFireBlackPSV.gameObject.SetActive(false);
            }

            if (m_DragonYellowAni != null)
            {
                m_DragonYellowAni.Stop();
            }

            if (m_DragonYellowAniV != null)
            {
                m_DragonYellowAniV.Stop();
            }

            if (m_DragonFireBluePS != null)
            {
                m_DragonFireBluePS.Stop();
                m_DragonFireBluePS.gameObject.SetActive(false);
            }

            if (m_DragonFireBluePSV != null)
            {
                m_DragonFireBluePSV.Stop();
                m_DragonFireBluePSV.gameObject.SetActive(false);
            }

            if (m_DragonBlueAni != null)
            {
                m_DragonBlueAni.Stop();
            }

            if (m_DragonBlueAniV != null)
            {
                m_DragonBlueAniV.Stop();
            }

            if (m_DragonFireYellowPS != null)
            {
                m_DragonFireYellowPS.Stop();
                m_DragonFireYellowPS.gameObject.SetActive(false);
            }

            if (m_DragonFireYellowPSV != null)
            {
                m_DragonFireYellowPSV.Stop();
                m_DragonFireYellowPSV.gameObject.SetActive(false);
            }
        }

        // Change particle system order layer
        void ChangeParticleSystemOrderLayer()
        {
            if (m_DragonCanvas == null)
            {
                return;
            }

            // Horizontal particles are matched to m_DragonCanvas and vertical ones to
            // m_DragonCanvasV, so each particle uses the canvas of its own layout.
            if (m_DragonFireWhitePS != null)
            {
                m_DragonFireWhitePS.ChangeParticleSystemOrderLayer(m_DragonCanvas);
            }

            if (m_DragonFireWhitePSV != null)
            {
                m_DragonFireWhitePSV.ChangeParticleSystemOrderLayer(m_DragonCanvasV);
            }

            if (m_DragonFireRedPS != null)
            {
                m_DragonFireRedPS.ChangeParticleSystemOrderLayer(m_DragonCanvas);
            }

            if (m_DragonFireRedPSV != null)
            {
                m_DragonFireRedPSV.ChangeParticleSystemOrderLayer(m_DragonCanvasV);
            }

            if (m_DragonFireBlackPS != null)
            {
                m_DragonFireBlackPS.ChangeParticleSystemOrderLayer(m_DragonCanvas);
            }

            if (m_DragonFireBlackPSV != null)
            {
                m_DragonFireBlackPSV.ChangeParticleSystemOrderLayer(m_DragonCanvasV);
            }

            if (m_DragonFireBluePS != null)
            {
                m_DragonFireBluePS.ChangeParticleSystemOrderLayer(m_DragonCanvas);
            }

            if (m_DragonFireBluePSV != null)
            {
                m_DragonFireBluePSV.ChangeParticleSystemOrderLayer(m_DragonCanvasV);
            }

            if (m_DragonFireYellowPS != null)
            {
                m_DragonFireYellowPS.ChangeParticleSystemOrderLayer(m_DragonCanvas);
            }

            if (m_DragonFireYellowPSV != null)
            {
                m_DragonFireYellowPSV.ChangeParticleSystemOrderLayer(m_DragonCanvasV);
            }
        }

        void OnEnable()
        {
            // Invoked by name after 0.01 s rather than called directly. The string must match the
            // method's name, or Unity will not find it to call.
            Invoke("ChangeParticleSystemOrderLayer", 0.01f);
        }

        /// <summary>
        /// The direction argument is ignored; any layout change re-matches both layouts' particles.
        /// </summary>
        void GameSizeChagneEvent(UIWhirlScp.DisplayDirection r)
        {
            ChangeParticleSystemOrderLayer();
        }

        // Choice dragon button click event
        private void ChoiceDragonButtonClickEvent(int index)
        {
            // If there are more buttons than SELECT_DRAGON_TYPE entries, the extra buttons do
            // nothing instead of indexing past the table.
            if (index < 0 || index >= GameValueManager.SELECT_DRAGON_TYPE.Length)
            {
                return;
            }

            // The choice is reported as the type string from the table, the same form
            // PlayDragonAni compares against.
            UIGame17Root.Instance().ChoiceDragonType(GameValueManager.SELECT_DRAGON_TYPE[index]);
        }
        // Free game left value update
        public void SetFreeGameLeftValue(int value)
        {
            if (m_FreeGameAllowTimeAtSelectText != null)
            {
                // The count is hidden for zero or negative values, but its text is still set. For
                // example, 3 shows "3", while 0 hides the label whose text is "0".
                m_FreeGameAllowTimeAtSelectText.gameObject.SetActive(value > 0);
                m_FreeGameAllowTimeAtSelectText.text = value.ToString();
            }

            if (m_FreeGameAllowTimeAtSelectTextV != null)
            {
                m_FreeGameAllowTimeAtSelectTextV.gameObject.SetActive(value > 0);
                m_FreeGameAllowTimeAtSelectTextV.text = value.ToString();
            }
        }

        /// <summary>
        /// Plays the animation and waits PLAY_DRAGON_ANI_TIME. If there is a fire particle, it then
        /// optionally plays the fire sound, shows and plays the fire, waits PLAY_DRAGON_FIRE_TIME,
        /// hides both canvases, waits PLAY_DRAGON_FIRE_TIME again, hides the fire and finally runs
        /// the callback. If the times were 1 s and 0.5 s, the callback would run 2 s after the
        /// start.
        /// </summary>
        IEnumerator AniFireProcess(UISpriteAnimation a, ParticleSystem fire, System.Action callback = null, bool isSound = false)
        {
            if (a != null)
            {
                a.Play();
                yield return new WaitForSeconds(GameValueManager.PLAY_DRAGON_ANI_TIME);

                if (fire != null)
                {
                    if (isSound)
                    {
                        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(FiveDragonSoundId.FIVEDRAGON_FREEGAME_FIRE));
                    }
                    fire.gameObject.SetActive(true);
                    fire.Play();
                    yield return new WaitForSeconds(GameValueManager.PLAY_DRAGON_FIRE_TIME);

                    // Both layouts' canvases are hidden here, so the coroutine that reaches this
                    // point first hides both.
                    if (m_DragonCanvas != null)
                    {
                        m_DragonCanvas.gameObject.SetActive(false);
                    }

                    if (m_DragonCanvasV != null)
                    {
                        m_DragonCanvasV.gameObject.SetActive(false);
                    }

                    yield return new WaitForSeconds(GameValueManager.PLAY_DRAGON_FIRE_TIME);
                    // The fire object is deactivated after the canvases are hidden, which leaves
                    // the emitter off for the next PlayDragonAni.
                    fire.gameObject.SetActive(false);
                }
            }

            // The callback also runs when pieces are missing. With no animation it runs at once,
            // and with an animation but no fire it runs after PLAY_DRAGON_ANI_TIME.
            if (callback != null)
            {
                callback();
            }
        }

        #endregion

        /* Method - ^ */
    }
}
