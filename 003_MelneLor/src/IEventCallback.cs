using System;

/// <summary>
/// A callback that a QKEvent calls with one value or with an array of values.
/// </summary>
public interface IEventCallback : IDisposable
{
    void Call(object param);

    void Call(object[] param);
}
