using UnityEngine;

public class testGzipWebGL : MonoBehaviour {
	
	
	/// <summary>
	/// Unity calls Start once before the first frame, and here it only logs a message.
	/// </summary>
	void Start () {
		Debug.Log("Only for WebGL");
		
	}
}
