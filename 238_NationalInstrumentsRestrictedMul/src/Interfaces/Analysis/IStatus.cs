using System;

namespace NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis
{
    /// <summary>
    /// Status of an analysis result.
    /// </summary>
    public interface IStatus
    {
        /// <summary>
        /// Settable, so later stages can record an error code on an existing result.
        /// </summary>
        int ErrorCode { get; set; }

        bool HasError();

        Exception InternalException();

        string Message();
    }
}
