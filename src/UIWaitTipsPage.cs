/*
 * Waiting indicator that hides itself through UIManager eight seconds after Start;
 * OpenWaitTipsPage does nothing.
 */
using UnityEngine;
using UnityEngine.Events;
public class UIWaitTipsPage : MonoBehaviour {

	float mStartPlayTime;

    void Start()
    {
        mStartPlayTime = Time.time;
    }
	// Update is called once per frame
	void Update () {
		if (Time.time - mStartPlayTime > 8) {
            UIManager.HidePage(UIManager.WaitTipsPage_PATH);
		}
	}
	#region 扩展方法组
	public void OpenWaitTipsPage(){
	}
#endregion

    private void OnDestroy()
    {
    }
    private void OnDisable()
    {
    }
    private void OnEnable()
    {
        
    }
}
