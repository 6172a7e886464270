/*
 * Disposable event: add or remove IEventCallback objects, then Call it with one parameter or with
 * an array of them.
 */
using System;

public interface IQKEvent : IDisposable
{
	void AddCallback(IEventCallback callBack);

	void RemoveCallback(IEventCallback callBack);

	void Call(object param);

	void Call(object[] param);
}
