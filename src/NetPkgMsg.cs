/*
 * Holds a server command and its JSON body, parsed on demand with JsonUtility.
 */
using UnityEngine;

public class NetPkgMsg
{
	public ServerCmd ccmd;

	public string body;

	public T Parse<T>()
	{
		return JsonUtility.FromJson<T>(body);
	}
}
