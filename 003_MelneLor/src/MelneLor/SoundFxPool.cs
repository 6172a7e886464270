using System.Collections.Generic;
namespace MelneLor
{
    /// <summary>
    /// Free items are keyed by audio fx id. A key exists only while its list holds at least one
    /// item, which lets Fetch read _lst[0] safely.
    /// </summary>
    public class SoundFxPool
    {
        private AI_Battlefield m_Battlefield;
        private Dictionary<int, List<SoundFxItem>> m_FreeItems = PrivaLix.Create<Dictionary<int, List<SoundFxItem>>>(new Dictionary<int, List<SoundFxItem>>());
        public SoundFxPool()
        {
        }
        /// <summary>
        /// The item goes back on the free list and its world actor is recycled. Init must have run
        /// first, or m_Battlefield is null.
        /// </summary>
        public void Recycle(SoundFxItem A_0)
        {
            int _fxid = A_0.Actor.Info.AudioFxID;
            {
                if (!m_FreeItems.ContainsKey(_fxid))
                {
                    m_FreeItems.Add(_fxid, PrivaLix.Create<List<SoundFxItem>>(new List<SoundFxItem>()));
                }
                m_FreeItems[_fxid].Add(A_0);
            }
            m_Battlefield.WorldActor.RecycleActor(m_Battlefield.TotalLostTime, A_0.Actor.ActID);
        }
        public SoundFxItem Fetch(int A_0, float A_1, float A_2, float A_3, bool A_4, float A_5, float A_6)
        {
            SoundFxItem _sfx;

            if (m_FreeItems.ContainsKey(A_0))
            {
                List<SoundFxItem> _lst = m_FreeItems[A_0];
                _sfx = _lst[0];
                // When the last item is taken, the whole key is removed instead of leaving an
                // empty list.
                if (_lst.Count > 1)
                {
                    _lst.RemoveAt(0);
                }
                else
                {
                    m_FreeItems.Remove(A_0);
                }
                m_Battlefield.WorldActor.SetActorPosition(A_1, _sfx.Actor.ActID, A_2, 0, A_3);
                // Loop and distance are only pushed to the actor when they differ from the cached
                // values; the cache is refreshed below.
                if (A_4 != _sfx.IsLoop)
                {
                    _sfx.Actor.SetLoop(A_1, A_4);
                }
                if (A_5 != _sfx.MinDistance || A_6 != _sfx.MaxDistance)
                {
                    _sfx.Actor.SetDistance(A_1, A_5, A_6);
                }
            }
            else
            {
                _sfx = PrivaLix.Create<SoundFxItem>(new SoundFxItem());
                // Only newly created actors call Play here; reused ones are just moved and
                // reconfigured.
                _sfx.Actor = SoundFxActor.Create(m_Battlefield, A_0, 0, A_4, A_2, 0, A_3, A_5, A_6, A_1);
                _sfx.Actor.Play(A_1);
            }


            _sfx.PosX = A_2;
            _sfx.PosZ = A_3;
            _sfx.MinDistance = A_5;
            _sfx.MaxDistance = A_6;
            _sfx.IsLoop = A_4;
            return _sfx;
        }


        /// <summary>
        /// Binds the pool to a battlefield and drops any free items left from a previous battle.
        /// </summary>
        public void Init(AI_Battlefield A_0)
        {
            m_Battlefield = A_0;
            m_FreeItems.Clear();
        }


    }
}
