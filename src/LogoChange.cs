/*
 * A MonoBehaviour that holds references to two logo GameObjects assigned in the inspector.
 */
using UnityEngine;

public class LogoChange : MonoBehaviour {
	public GameObject mGlxLogo; // アイテミルロゴ.
	public GameObject mOldLogo; // 以前のロゴ.

	void Awake ()
	{
	}
}
