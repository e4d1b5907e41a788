using System;

namespace NationalInstruments.CVI
{
    /// <summary>
    /// Thrown while a wrapper is built for a member that C cannot call; the generator skips that
    /// member and goes on with the next.
    /// </summary>
    class FunctionNotSupportedException : System.ApplicationException
    {
    }
}
