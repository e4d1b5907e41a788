// Stand-in for the IVI Foundation's IVI.NET shared components (Ivi.Driver): the driver interfaces, with the members
// the tree's drivers implement or call.
using System;

namespace Ivi.Driver
{
    /// <summary>The inherent capabilities every IVI.NET driver session has.</summary>
    public interface IIviDriver
    {
        IIviDriverOperation DriverOperation { get; }

        IIviDriverIdentity Identity { get; }

        IIviDriverUtility Utility { get; }
    }

    /// <summary>Identifies a software component (a driver or a shared component).</summary>
    public interface IIviComponentIdentity
    {
    }

    /// <summary>Identifies the driver and the instrument it controls.</summary>
    public interface IIviDriverIdentity : IIviComponentIdentity
    {
    }

    /// <summary>The driver's operating options and the events it raises.</summary>
    public interface IIviDriverOperation
    {
        event EventHandler<CoercionEventArgs> Coercion;

        event EventHandler<WarningEventArgs> Warning;

        event EventHandler<InterchangeCheckWarningEventArgs> InterchangeCheckWarning;
    }

    /// <summary>The driver's utility operations.</summary>
    public interface IIviDriverUtility
    {
    }

    /// <summary>A lock taken on a driver session; disposing it releases the lock.</summary>
    public interface IIviDriverLock : IDisposable
    {
        void Unlock();
    }
}
