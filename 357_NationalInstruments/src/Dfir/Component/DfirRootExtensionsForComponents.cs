using NationalInstruments.Core;

namespace NationalInstruments.Dfir.Component
{
    /// <summary>
    /// Extension class that exposes helpful logic that exists on DfirRoot for use by components
    /// </summary>
    public static class DfirRootExtensionsForComponents
    {
        /// <summary>
        /// Gets the documenting component region
        /// </summary>
        public static ComponentRoot GetComponentRoot(this DfirRoot dfirRoot)
        {
            // The cast throws InvalidCastException if the non-diagram graph is set to something
            // other than a ComponentRoot; it returns null when no graph is set.
            return (ComponentRoot)dfirRoot.NonDiagramGraph;
        }

        /// <summary>
        /// Sets the documenting component region
        /// </summary>
        public static void SetComponentRoot(this DfirRoot dfirRoot, ComponentRoot componentRoot)
        {
            // This replaces any non-diagram graph already stored on the DfirRoot.
            dfirRoot.NonDiagramGraph = componentRoot;
        }
    }
}
