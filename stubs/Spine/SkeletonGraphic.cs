// Stand-in for Spine's UI skeleton component: it holds an AnimationState and runs it each frame.
using UnityEngine;

namespace Spine.Unity
{
	public class SkeletonGraphic : MonoBehaviour
	{
		public string startingAnimation;
		public bool startingLoop;

		private AnimationState mState;

		public AnimationState AnimationState
		{
			get
			{
				if (mState == null)
				{
					mState = new AnimationState();
				}
				return mState;
			}
		}

		private void Update()
		{
			AnimationState.Update(Time.deltaTime);
		}
	}
}
