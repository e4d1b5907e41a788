using System;
using System.Globalization;

namespace NationalInstruments.LabVIEW.Interop
{
    /// <summary>
    /// Raised by the marshalling code and by the generated clients when the runtime fails or a VI
    /// returns an error cluster whose status is set.
    /// </summary>
    public class VIAssemblyException : Exception
    {
        public VIAssemblyException(string message)
            : base(message)
        {
        }

        public VIAssemblyException(ErrorCluster error)
            : base(string.Format(CultureInfo.CurrentCulture, Exceptionstrings.VIError, error.Code, error.Source))
        {
        }

        public VIAssemblyException(int code, string source, string viName, string methodName)
            : base(string.Format(CultureInfo.CurrentCulture, Exceptionstrings.VIErrorInMethod, code, source, viName, methodName))
        {
        }
    }
}
