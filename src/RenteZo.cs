/*
 * A per-type singleton for Unity components. GetInstance first looks for an existing T. Only when
 * none is found does it create a new GameObject named after T, keep it across scene loads, and
 * place it under MonoSingletonRoot if that object exists. Every closed generic type has its own
 * static fields.
 */
using System;
using UnityEngine;

public class RenteZo<T> : MonoBehaviour where T : Component
{
	private static T _instance;

	/// <summary>
	/// This is set only when GetInstance creates the object. If T was found in the scene, it stays
	/// null, and the destroy methods remove only that T's GameObject.
	/// </summary>
	private static GameObject _attachGameObject = null;

	/// <summary>
	/// The same instance GetInstance gives, for callers that read it as a property.
	/// </summary>
	public static T Instance
	{
		get { return GetInstance (); }
	}

	public static bool HasInstance ()
	{
		return _instance != null;
	}

	public static bool IsInstanceCreated ()
	{
		return _instance != null;
	}

	public static T GetInstance ()
	{
		T t;
		if (_instance == null) {
			_instance = (T)((Component)UnityEngine.Object.FindObjectOfType(typeof(T)));
			if (_instance == null) {
				t = new GameObject (typeof(T).Name).AddComponent<T> ();
				UnityEngine.Object.DontDestroyOnLoad (t.gameObject);
				_instance = t;
				GameObject obj = GameObject.Find ("MonoSingletonRoot");
				if (obj != null) {
					t.gameObject.transform.parent = obj.transform;
				}
				_attachGameObject = t.gameObject;
			}
		}
		return _instance;
	}

	/// <summary>
	/// Unlike GetInstance, this returns null instead of creating an instance when no T exists.
	/// </summary>
	public static T GetInstanceWithoutCreate ()
	{
		if (_instance == null) {
			_instance = (T)((Component)UnityEngine.Object.FindObjectOfType (typeof(T)));
		}
		return _instance;
	}

	public static void DestroyInstance ()
	{
		if (_instance != null) {
			UnityEngine.Object.Destroy (_instance.gameObject);
		}
		_instance = null;
		if (_attachGameObject != null) {
			UnityEngine.Object.Destroy (_attachGameObject);
		}
		_attachGameObject = null;
	}

	public static void ReleaseInstance ()
	{
		if (_instance != null) {
			UnityEngine.Object.Destroy (_instance.gameObject);
		}
		_instance = null;
		if (_attachGameObject != null) {
			UnityEngine.Object.Destroy (_attachGameObject);
		}
		_attachGameObject = null;
	}
}
