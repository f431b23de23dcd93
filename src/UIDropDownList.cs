using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds serialized references only. Start and Update do nothing.
/// </summary>
public class UIDropDownList : MonoBehaviour
{
    [SerializeField]
    private Button mCloseMask;
    [SerializeField]
    private GameObject mButtonTemplate;
    [SerializeField]
    private Transform mButtonContent;

    // Use this for initialization
    void Start ()
    {
    }

    // Update is called once per frame
    void Update ()
    {
    }
}
