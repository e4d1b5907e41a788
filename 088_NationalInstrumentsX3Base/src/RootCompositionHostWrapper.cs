using System.ComponentModel.Composition;
using NationalInstruments.Composition;

namespace NationalInstruments.X3.Base
{
    /// <summary>
    /// Holds the root composition host.
    /// </summary>
    [Export]
    [PartMetadata("ForRootCatalog", null)]
    public class RootCompositionHostWrapper
    {
        /// <summary>
        /// Stores the given host.
        /// </summary>
        /// <param name="host">The root composition host</param>
        public void Initialize(CompositionHost host)
        {
            // Host stays null until Initialize is called, and each later call replaces it.
            Host = host;
        }

        /// <summary>
        /// the host
        /// </summary>
        public CompositionHost Host { get; private set; }
    }
}
