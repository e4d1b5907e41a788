// Stand-in for the IVI Foundation's IVI.NET shared components (Ivi.Driver): the arguments of the driver events.
using System;

namespace Ivi.Driver
{
    /// <summary>Raised when the driver coerces a value it was given.</summary>
    public class CoercionEventArgs : EventArgs
    {
    }

    /// <summary>Raised when the driver reports a warning.</summary>
    public class WarningEventArgs : EventArgs
    {
    }

    /// <summary>Raised when the driver's interchangeability check finds a problem.</summary>
    public class InterchangeCheckWarningEventArgs : EventArgs
    {
    }
}
