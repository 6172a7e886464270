/*
 * Pools sound-effect items per audio-fx id so battle sounds can be reused instead of created
 * again. Init must run first, because it sets the battlefield that both Recycle and Fetch use.
 * Recycle files an item under its actor's AudioFxID and hands the actor back to WorldActor. Fetch
 * takes the oldest free item for the id, or creates and plays a new actor.
 */
using System.Collections.Generic;
namespace MelneLor
{
    public class SoundFxPool
    {
        private AI_Battlefield m_Battlefield;
        private Dictionary<int, List<SoundFxItem>> m_FreeItems = PrivaLix.Create<Dictionary<int, List<SoundFxItem>>>(new Dictionary<int, List<SoundFxItem>>());
        public SoundFxPool()
        {
        }
        public void Recycle(SoundFxItem item)
        {
            int _fxid = item.Actor.Info.AudioFxID;
            {
                if (!m_FreeItems.ContainsKey(_fxid))
                {
                    m_FreeItems.Add(_fxid, PrivaLix.Create<List<SoundFxItem>>(new List<SoundFxItem>()));
                }
                m_FreeItems[_fxid].Add(item);
            }
            m_Battlefield.WorldActor.RecycleActor(m_Battlefield.TotalLostTime, item.Actor.ActID);
        }
        public SoundFxItem Fetch(int fxId, float time, float x, float z, bool isLoop, float minDistance, float maxDistance)
        {
            SoundFxItem _sfx;

            if (m_FreeItems.ContainsKey(fxId))
            {
                List<SoundFxItem> _lst = m_FreeItems[fxId];
                _sfx = _lst[0];
                // The list is removed from the dictionary when its last item is taken, so a
                // present key always means at least one free item.
                if (_lst.Count > 1)
                {
                    _lst.RemoveAt(0);
                }
                else
                {
                    m_FreeItems.Remove(fxId);
                }
                m_Battlefield.WorldActor.SetActorPosition(time, _sfx.Actor.ActID, x, 0, z);
                // Loop and distance are sent to the actor only when they differ from what the item
                // last recorded.
                if (isLoop != _sfx.IsLoop)
                {
                    _sfx.Actor.SetLoop(time, isLoop);
                }
                if (minDistance != _sfx.MinDistance || maxDistance != _sfx.MaxDistance)
                {
                    _sfx.Actor.SetDistance(time, minDistance, maxDistance);
                }
            }
            else
            {
                _sfx = PrivaLix.Create<SoundFxItem>(new SoundFxItem());
                _sfx.Actor = SoundFxActor.Create(m_Battlefield, fxId, 0, isLoop, x, 0, z, minDistance, maxDistance, time);
                _sfx.Actor.Play(time);
            }


            // Both paths record the current settings so the next reuse can compare against them.
            _sfx.PosX = x;
            _sfx.PosZ = z;
            _sfx.MinDistance = minDistance;
            _sfx.MaxDistance = maxDistance;
            _sfx.IsLoop = isLoop;
            return _sfx;
        }


        public void Init(AI_Battlefield battlefield)
        {
            m_Battlefield = battlefield;
            m_FreeItems.Clear();
        }


    }
}
