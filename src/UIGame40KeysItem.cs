/*
 * A component whose Start and Update callbacks are both empty.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UIGame40KeysItem : MonoBehaviour
{
    #region 系统函数
    private void Update()
    {
    }

    private void Start()
    {

    }
    #endregion
}
