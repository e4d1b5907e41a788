/*
 * Defines an internal application exception whose parameterless constructor always supplies a
 * fixed message stating that .NET generics are unsupported.
 */
using System;

namespace NationalInstruments.CVI
{
    class GenericsNotSupportedException : System.ApplicationException
    {
        public GenericsNotSupportedException() 
            : base(".NET generics are not supported in this version of CVI.")
        {
        }
    }
}
