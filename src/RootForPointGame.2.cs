using UnityEngine;

public partial class RootForPointGame
{
	public delegate void Callback();
}
