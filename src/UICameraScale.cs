/*
 * On landscape screens, scales a 60-degree field of view by aspect relative to 16:9; 2400x1080
 * gives 48.
 */
using UnityEngine;
public class UICameraScale : MonoBehaviour
{
    [SerializeField]
    private Camera mCamera;

    private float fW = 16.0f;

    private float fH = 9.0f;
    private void Start()
    {
        if (Screen.width > Screen.height)
        {
            float fOfv = 60 * (Screen.height*1.0f / Screen.width) / (fH / fW);
            mCamera.fieldOfView = (float)((int)fOfv);
        }
    }
}
