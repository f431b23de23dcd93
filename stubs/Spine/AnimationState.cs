// Stand-in for the Spine runtime: the animation state of a skeleton. Animations have no data here, so
// each loop of an animation lasts AnimationState.LoopTime seconds (divided by TimeScale); a finished
// loop raises Complete, and a looping track starts again. Only the members the project's scripts call.
using System.Collections.Generic;

namespace Spine
{
	public class TrackEntry
	{
		public int TrackIndex { get; internal set; }
		public string AnimationName { get; internal set; }
		public bool Loop { get; set; }
		public float TrackTime { get; internal set; }
	}

	public class AnimationState
	{
		public delegate void TrackEntryDelegate(TrackEntry trackEntry);

		/// <summary>Seconds one loop of any animation takes at TimeScale 1.</summary>
		public static float LoopTime = 1f;

		public float TimeScale = 1f;
		public event TrackEntryDelegate Complete;

		private readonly Dictionary<int, TrackEntry> mTracks = new Dictionary<int, TrackEntry>();

		public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
		{
			TrackEntry entry = new TrackEntry { TrackIndex = trackIndex, AnimationName = animationName, Loop = loop };
			mTracks[trackIndex] = entry;
			return entry;
		}

		public TrackEntry GetCurrent(int trackIndex)
		{
			mTracks.TryGetValue(trackIndex, out TrackEntry entry);
			return entry;
		}

		public void ClearTracks()
		{
			mTracks.Clear();
		}

		/// <summary>Advances every track by delta seconds; a track past its loop raises Complete and either
		/// starts over (looping) or ends.</summary>
		public void Update(float delta)
		{
			foreach (TrackEntry entry in new List<TrackEntry>(mTracks.Values))
			{
				entry.TrackTime += delta * TimeScale;
				if (entry.TrackTime < LoopTime)
				{
					continue;
				}
				entry.TrackTime = 0f;
				if (!entry.Loop)
				{
					mTracks.Remove(entry.TrackIndex);
				}
				Complete?.Invoke(entry);
			}
		}
	}
}
