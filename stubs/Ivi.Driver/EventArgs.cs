// Stand-in for the IVI Foundation's IVI.NET shared components (Ivi.Driver): the arguments of the driver events.
using System;

namespace Ivi.Driver
{
    /// <summary>Raised when the driver coerces a value it was given.</summary>
    public class CoercionEventArgs : EventArgs
    {
        public CoercionEventArgs(string text)
        {
            Text = text;
        }

        /// <summary>What was coerced, and to what.</summary>
        public string Text { get; }
    }

    /// <summary>Raised when the driver reports a warning.</summary>
    public class WarningEventArgs : EventArgs
    {
        public WarningEventArgs(Guid code, string text)
        {
            Code = code;
            Text = text;
        }

        /// <summary>Which warning it is (see <see cref="IviDriverWarnings"/>).</summary>
        public Guid Code { get; }

        public string Text { get; }
    }

    /// <summary>Raised when the driver's interchangeability check finds a problem.</summary>
    public class InterchangeCheckWarningEventArgs : EventArgs
    {
        public InterchangeCheckWarningEventArgs(string text)
        {
            Text = text;
        }

        public string Text { get; }
    }
}
