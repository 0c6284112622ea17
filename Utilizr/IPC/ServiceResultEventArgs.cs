using System;

namespace Utilizr.IPC
{
    /// <summary>
    /// Holds nothing beyond EventArgs. Each T still gives a distinct type.
    /// </summary>
    public class ServiceResultEventArgs<T> : EventArgs
    {
    }
}
