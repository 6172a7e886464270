/*
 * Locked pool of LinkBuffs: New reuses the oldest cached buffer or creates one, and Remove resets
 * and caches a buffer, dropping the oldest beyond 1000.
 */
using System.Collections.Generic;
namespace MibeVio {
	class SafeBuffPool : NSSingletonAuto<SafeBuffPool>, IBuffPool {
		private List<LinkBuff> m_Buffs = MemoryManage.Create (new List<LinkBuff> ());
		int m_MaxCacheCount = 1000;

		public LinkBuff New() {
			lock (m_Buffs) {
				if (m_Buffs.Count > 0) {
					LinkBuff b = m_Buffs [0];
					m_Buffs.RemoveAt (0);
					b.Reset (this);
					return b;
				}
			}
			return MemoryManage.Create(new LinkBuff (this));
		}

		public void Remove (LinkBuff buf) {
			lock (m_Buffs) {
				buf.Reset (null);
				m_Buffs.Add (buf);
				if(m_Buffs.Count > m_MaxCacheCount) {
					m_Buffs.RemoveAt(0);
				}
			}
				
		}
	}
}
