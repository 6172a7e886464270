/*
 * Recycles audio player actors: Play reuses the oldest entry when its expiry has passed, else
 * creates a new audio actor; either way the entry goes to the list tail with a fresh expiry.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace MelneLor
{
	public class AudioPool
	{
		private List<AudioPool.AudioEntry> entries = PrivaLix.Create<List<AudioPool.AudioEntry>>(new List<AudioPool.AudioEntry>());

		public AudioPool()
		{
		}

		public void Play(float time, AudioInfo audio, AI_Battlefield battlefield, int actorId = -1)
		{
			// Lifetime is capped at 60: a LiveTime of 90 reserves the player only until time + 60.
			float liveTime = (audio.LiveTime > 60f) ? 60f : audio.LiveTime;
			// Only the head is checked; entries are appended in play order, so it is the one
			// played or reused earliest.
			if (this.entries.Count > 0 && this.entries[0].expireTime <= time)
			{
				AudioPool.AudioEntry item = this.entries[0];
				DrawActorBase player = item.player;
				this.entries.RemoveAt(0);
				item.expireTime = time + liveTime;
				this.entries.Add(item);
				if (actorId >= 0)
				{
					player.AddSetParent(time, actorId);
				}
				player.AddPlayAudio(time, audio.ID);
			}
			else
			{
				DrawActorBase newPlayer = DrawActorFactory.CreateAudio(battlefield, audio.ID, time);
				newPlayer.AddActiveInstance(time);
				if (actorId >= 0)
				{
					newPlayer.AddSetParent(time, actorId);
				}
				this.entries.Add(PrivaLix.Create<AudioPool.AudioEntry>(new AudioPool.AudioEntry
				{
					player = newPlayer,
					expireTime = time + liveTime
				}));
			}
		}

		public void Reset()
		{
			this.entries.Clear();
		}

		private class AudioEntry
		{
			public DrawActorBase player;

			public float expireTime;

			public AudioEntry()
			{
			}
		}
	}
}
