/*
 * Pairs a name with a Unity Coroutine handle; Dispose only nulls both references and does not stop
 * the coroutine.
 */
using UnityEngine;

class LMCoroutine
{
    public string m_name = string.Empty;
    public Coroutine m_Coroutine;
    public LMCoroutine(string _name, Coroutine _Cor)
    {
        m_name = _name;
        m_Coroutine = _Cor;
    }
    public void Dispose()
    {
        m_name = null;
        m_Coroutine = null;
    }
}
