using System;

namespace NationalInstruments.SystemApi.SystemManagement
{
    /// <summary>
    /// A hardware manager its creator disposes of (written new: the remote hardware manager factory returns it and
    /// <see cref="HardwareManagerWrapper"/> implements it).
    /// </summary>
    public interface IDisposableHardwareManager : IHardwareManager, IDisposable
    {
    }
}
