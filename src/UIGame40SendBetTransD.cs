/*
 * Component whose Start and Update are empty, so it does nothing.
 */
using UnityEngine;

public class UIGame40SendBetTransD : MonoBehaviour {
    void Start()
    {

    }
    void Update()
    {
    }
	
}
