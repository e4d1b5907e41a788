using System;
using System.ComponentModel.Composition;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Exposes a setting that allows temporarily reverting to the legacy load compatibility behavior.
    /// </summary>
    internal class LoadCompatibilitySettings
    {
        /// <summary>
        /// A value that indicates whether to allow the code path that can await during model initialization.
        /// </summary>
        public bool AllowAwaitDuringEnvoyInitialization { get; set; }
    }
}
