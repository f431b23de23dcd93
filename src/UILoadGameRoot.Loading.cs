using System.Collections;
using UnityEngine;

public partial class UILoadGameRoot
{
	/// <summary>
	/// The game's objects come with its scene, so loading is done once the scene has run a frame;
	/// the bars then finish once MustLoadingTime has passed.
	/// </summary>
	private IEnumerator StartLoad()
	{
		yield return null;
		EndLoadingTime = Time.realtimeSinceStartup;
		IsLoadingSuccess = true;
	}
}
