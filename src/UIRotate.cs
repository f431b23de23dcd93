/*
 * Spins the object one degree about z per frame in rotateSpace, so its speed follows frame rate.
 */
using UnityEngine;

/// <summary>
/// 简易UI旋转脚本
/// </summary>
public class UIRotate : MonoBehaviour
{
    public Space rotateSpace;

    // 更新
    void Update()
    {
        transform.Rotate(new Vector3(0, 0, 1), rotateSpace);
    }
}
