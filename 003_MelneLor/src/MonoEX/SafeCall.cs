/*
 * Runs enterCall when constructed and exitCall on each Dispose, so a using block brackets code
 * with an enter/exit pair.
 */
using System;

namespace MonoEX
{
    public class SafeCall:IDisposable
    {
        Action m_exitCall;
        public SafeCall(Action enterCall,Action exitCall)
        {
            enterCall();
            m_exitCall = exitCall;
        }
        public void Dispose()
        {
            m_exitCall();
        }


    }
}
