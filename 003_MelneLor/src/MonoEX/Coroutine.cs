/*
 * CoroutineManage is an auto-created singleton that passes start, stop, pending checks and
 * stepping to one Yielder. ProcessCoroutines is the call that steps the routines.
 */
using System.Collections;
using System.Collections.Generic;

namespace MonoEX
{
	/// <summary>
	/// Coroutine Manager.
	/// </summary>
	public class CoroutineManage : SingletonAuto<CoroutineManage>
	{
		private Yielder m_Yielder = new Yielder();

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return m_Yielder.StartCoroutine(routine);
		}

		public void StopCoroutine(Coroutine co)
		{
			m_Yielder.StopCoroutine(co);
		}

		public bool HasCoroutine
		{
			get { return m_Yielder.HasCoroutine; }
		}

		public void ProcessCoroutines()
		{
			m_Yielder.ProcessCoroutines();
		}
	}
	

  
    /// <summary>
    /// Wraps the IEnumerator it runs; the internal constructor limits creation to this assembly.
    /// </summary>
    public class Coroutine : YieldInstruction
    {
		internal Coroutine(IEnumerator routine)
        {
            this.routine = routine;
        }
    }
}
