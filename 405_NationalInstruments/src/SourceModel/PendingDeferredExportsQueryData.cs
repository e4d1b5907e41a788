using System;

using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// What <see cref="NationalInstruments.Linking.Linker.HasPendingDeferredExports"/> looks for: the notifications held back for a definition about
    /// the envoys it considers.
    /// </summary>
    public sealed class PendingDeferredExportsQueryData
    {
        /// <summary>Gets or sets the definition the notifications are for.</summary>
        public Definition DefinitionToCheck { get; set; }

        /// <summary>Gets or sets which envoys (whose exports changed) count; null counts every one.</summary>
        public Func<Envoy, bool> ConsiderTarget { get; set; }
    }
}
