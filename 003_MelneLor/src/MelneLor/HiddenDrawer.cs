/*
 * Runs actors' timed keys without drawing anything. Each DrawActors pass walks every registered
 * actor's active keys. It acts once on cut, destroy and fight-end keys, then lets the actor
 * collect keys for the current battlefield time. Destroy keys only queue an actor id. Removal
 * waits until every actor has been visited, so the loop index stays valid. OnActorBirth adds
 * actors, and Reset clears both lists.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace MelneLor
{
	internal class HiddenDrawer : IActorDrawer
	{
		private List<int> destroyedActorIds = MemoryManage.Create<List<int>>(new List<int>());

		private List<DrawActorBase> actors = MemoryManage.Create<List<DrawActorBase>>(new List<DrawActorBase>());
		public HiddenDrawer()
		{
		}
		public void Reset()
		{
			this.actors.Clear();
			this.destroyedActorIds.Clear();
		}
		public void OnActorBirth(DrawActorBase actor)
		{
			this.actors.Add(actor);
		}
		public void Update0(float dt)
		{
		}
		public void DrawActors(float dt, bool draw)
		{
			float totalLostTime = DP_BattlefieldDraw.Single.TotalLostTime;
			for (int i = 0; i < this.actors.Count; i++)
			{
				DrawActorBase t = this.actors[i];
				List<DP_Key> f = t.ActiveKeys;
				for (int j = 0; j < f.Count; j++)
				{
					DP_Key dP_Key = f[j];
					switch (dP_Key.KeyType)
					{
					case DPKeyType.CutKeys:
						// An unhandled cut key starting at time T cuts each active key of an
						// enabled actor that started before T. For example, with a cut at 4, keys
						// starting at 2 and 3 are cut, but the one starting at 5 is left.
						if (!dP_Key.isCalld)
						{
							float startTime = dP_Key.StartTime;
							if (t.IsEnabled)
							{
								foreach (DP_Key dP_Key2 in f)
								{
									if (dP_Key2.StartTime < startTime)
									{
										dP_Key2.Cut(startTime);
									}
								}
							}
						}
						break;
					case DPKeyType.DestroyInstance:
						if (!dP_Key.isCalld)
						{
							DPKey_DestroyInstance dPKey_DestroyInstance = (DPKey_DestroyInstance)dP_Key;
							this.destroyedActorIds.Add(dPKey_DestroyInstance.actorID);
						}
						break;
					case DPKeyType.FightEnd:
						if (!dP_Key.isCalld)
						{
							DPKey_FightEnd dPKey_FightEnd = (DPKey_FightEnd)dP_Key;
							FightEventHub.RaiseFightEnd(dPKey_FightEnd.Result);
						}
						break;
					}
					// Marking the key after the switch makes each key's action run only on the
					// first pass that sees it.
					if (!dP_Key.isCalld)
					{
						dP_Key.isCalld = true;
					}
				}
				// This runs after the keys are handled, so keys it adds are acted on in the next
				// pass.
				t.CollectKeys(totalLostTime, draw);
			}
			int count = this.destroyedActorIds.Count;
			if (count > 0)
			{
				for (int k = 0; k < count; k++)
				{
					int cid = this.destroyedActorIds[k];
					int l = this.actors.Count;
					int num = 0;
					// Only the first actor with a matching id is removed. An id with no match is
					// dropped.
					while (l > num)
					{
						if (this.actors[num].ActorID == cid)
						{
							this.actors.RemoveAt(num);
							break;
						}
						num++;
					}
				}
				this.destroyedActorIds.Clear();
			}
		}
		public void Update2(float dt)
		{
		}
	}
}
