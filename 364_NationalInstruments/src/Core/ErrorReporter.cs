using System;

namespace NationalInstruments.Core
{
    /// <summary>
    /// delegate that is called on the errorReporter handler
    /// </summary>
    /// <param name="exception">exception to report on</param>
    public delegate void ErrorReporter(System.Exception exception);
}
