/*
 * Represents one pending request to an external link. Each loader takes the next id from a static
 * counter that starts at 1, keeping ids away from INVALIDLID, which notifications use. The link
 * calls SetResult once when the reply arrives or the request fails; this stores the body and
 * result code and raises OnLoaderReturn. The key-value store lets callers attach their own data to
 * the request.
 */
using System;
using System.Collections.Generic;

namespace MibeVio
{

public class ExternalLoader
{
    public const ulong INVALIDLID= 0xFFFFFFFFFFFFFFFF;

    internal ExternalLoader() {
        m_lid = g_lidseed++;
    }

    public UInt64 Lid {
        get {
            return m_lid;
        }
    }

    public byte[] ResultBuffer {
        get {
            return m_ResultBuffer;
        }
    }

    public LoaderResult Result {
        get {
            return m_Result;
        }
    }

    public event Action OnLoaderReturn;

    private static UInt64 g_lidseed = 1;
    private UInt64 m_lid;

    private byte[] m_ResultBuffer;
    private LoaderResult m_Result;

    private Dictionary<string, object> m_KeyValues = new Dictionary<string, object>();

    /// <summary>
    /// A null value deletes the key, so a null from GetValue cannot tell an absent key from a
    /// cleared one.
    /// </summary>
    public void SetValue(string key, object value) {
        if (value == null) {
            m_KeyValues.Remove (key);
        } else if (m_KeyValues.ContainsKey (key)) {
            m_KeyValues [key] = value;
        } else {
            m_KeyValues.Add (key, value);
        }
    }

    public object GetValue(string key) {
        return m_KeyValues.ContainsKey (key) ? m_KeyValues [key] : null;
    }

    internal void SetResult(byte[] buffer, LoaderResult result) {
        m_ResultBuffer = buffer;
        m_Result = result;

        if (OnLoaderReturn != null) {
            OnLoaderReturn ();
        }
    }
}

} // namespace
