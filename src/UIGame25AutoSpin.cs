/*
 * Tells a short press from a long hold. OnPointerDown stamps the time, Update measures the hold,
 * and OnPointerUp branches on it. Holding three seconds or more toggles the root's auto-spin. A
 * short press starts a spin on "ButtonSpin", or on other buttons triggers the root's click-stop.
 * The root's auto-spin visibility is refreshed after every release.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;

public class UIGame25AutoSpin : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{

    private float startTime = -1f;

    private float resultTime = -1f;

    private float resultTime_Click = -1f;

    public void OnPointerUp(PointerEventData a)
    {
        startTime = -1f;
        if (resultTime >= 3)
        { 
            if (this.name == "ButtonSpin")
            {
                UIGame25Root.Instance().isTouchSpin(); 
                RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(NostrumGemsSoundId.NostrumGems_GAME_AUTOSTART));
            }
            if (UIGame25Root.Instance().isAutoSpin())
            { UIGame25Root.Instance().isAutoSpin(false); }
            else
            { UIGame25Root.Instance().isAutoSpin(true); }
            resultTime = -1f;
        }
        else
        {
            if (this.name == "ButtonSpin")
            {
                UIGame25Root.Instance().isTouchSpin();
                RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(NostrumGemsSoundId.NostrumGems_GAME_START));
            }
            else if (UIGame25Root.Instance().stop == UIGame25Root.StopState.click && Time.time - resultTime_Click <= 3f)
            {
               
                UIGame25Root.Instance().stop = UIGame25Root.StopState.noClick;
                UIGame25Root.Instance().bClickSpin();
            }
        }

        UIGame25Root.Instance().auttSpinVisb();
    }

    public void OnPointerDown(PointerEventData a)
    {

        startTime = Time.time;
        resultTime_Click = Time.time;


    }
    void Update()
    {
        // A startTime of -1 means no press is being timed. Tracking stops at three seconds,
        // leaving resultTime at 3 or more until release.
        if (startTime != -1f)
        {
            resultTime = Time.time - startTime;
            if (resultTime >= 3)
            {
                startTime = -1f;
            }
        }
    }
    void Start()
    {
        
    }
}
