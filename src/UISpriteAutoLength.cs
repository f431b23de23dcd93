/*
 * Each frame sets the y scale to the x scale times screen height over width, so a 1920 by 1080
 * screen gives y equal to 0.5625 times x.
 */
using UnityEngine;

public class UISpriteAutoLength : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
        transform.localScale = new Vector3(transform.localScale.x, (float)Screen.height / Screen.width * transform.localScale.x, transform.localScale.z);
    }
}
