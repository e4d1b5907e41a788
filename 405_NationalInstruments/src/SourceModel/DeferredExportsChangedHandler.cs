using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The export change notifications held back while the linker of a project defers them.
    /// </summary>
    public static class DeferredExportsChangedHandler
    {
        /// <summary>
        /// Drops the held notifications of an observer about an envoy (the observer stopped observing it).
        /// </summary>
        /// <param name="observer">The observer.</param>
        /// <param name="envoy">The envoy.</param>
        public static void RemoveObserver(IDependencyTargetExportChanged observer, Envoy envoy)
        {
            envoy?.Project?.Linker.RemoveDeferredObserver(observer, envoy);
        }
    }
}
