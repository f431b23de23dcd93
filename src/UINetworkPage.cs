/*
 * Once more than three seconds have passed since Start, every later frame logs an error and
 * reports NetErrorDisconnect through NetManager, because currentTime is set only once.
 */
using UnityEngine;

/// <summary>
/// 网络提示
/// </summary>
public class UINetworkPage : MonoBehaviour
{

    float currentTime;

    void Start()
    {
        currentTime = Time.time;
    }

    void Update()
    {
        if (Time.time - currentTime > 3)
        {
            Debug.LogError("abc");
            NetManager.HandleNetError(NetManager.NetErrorDisconnect);
        }
    }

    public void Restart()
    {
    }

    void OnDisable()
    {
    }

    void OnEnable()
    {
    }

    void OnDestroy()
    {
    }
}
