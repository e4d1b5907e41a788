using System;

namespace NationalInstruments.SourceModel.Envoys
{
    public abstract partial class Envoy
    {
        /// <summary>
        /// Raised when the envoy is about to leave its project's tree (before its services are unbound).
        /// </summary>
        public event EventHandler Detaching;
    }
}
