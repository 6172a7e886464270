/*
 * Collects disposable objects, skipping nulls and set duplicates, and disposes them all together.
 * It then empties the set so that a later Dispose call skips them.
 */
using System;
using System.Collections.Generic;

public class SafeObjects : IDisposable
{
	private HashSet<IDisposable> m_Objects;

	public SafeObjects()
	{
        m_Objects = MemoryManage.Create<HashSet<IDisposable>>(new HashSet<IDisposable>());
	}

	public void Add(IDisposable obj)
	{
		if (obj == null)
		{
			return;
		}
		m_Objects.Add(obj);
	}

	public void Dispose()
	{
		foreach(IDisposable obj in m_Objects)
		{
			obj.Dispose();
		}
		m_Objects.Clear();
	}
}
