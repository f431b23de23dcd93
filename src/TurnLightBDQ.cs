using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Spins the object about Z at a constant rate that does not depend on frame rate.
/// </summary>
public class TurnLightBDQ : MonoBehaviour {

	// Use this for initialization
	void Start () {
        time = 15.5f;
    }
    float time;
    void rotation()
    {
        transform.Rotate(new Vector3(0f, 0f, 1f) * time * Time.deltaTime);
        
    }
	// Update is called once per frame
	void Update () {
        // Multiplying by Time.deltaTime makes the rate 15.5 degrees per second at any frame rate.
        transform.Rotate(new Vector3(0f, 0f, 1f) * time * Time.deltaTime);       

    }
    private void Clear()
    {
        time = 15.5f;
    }
}
