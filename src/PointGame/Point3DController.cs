using UnityEngine;

namespace PointGame
{
	public class Point3DController : MonoBehaviour
	{
	}
}
