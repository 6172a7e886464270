/*
 * Disposable callable that takes one object and returns an object.
 */
using System;

public interface IQKDelegate : IDisposable
{
	object Call(object param);
}
