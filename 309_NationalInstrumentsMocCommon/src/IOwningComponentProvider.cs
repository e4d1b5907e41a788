using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon
{
    /// <summary>
    /// The OLB requires additional correlation on UDTs and Custom Types.
    /// This should be implemented on ISourceObjectBehavior node editpolicy wrapped in ModelCorrelationPolicy on intrinsic archetype,
    /// this should on UDT/CustomType node implementors of ISourceObjectBehavior.
    /// </summary>
    public interface IOwningComponentProvider
    {
        /// <summary>
        /// Implement this to provide an envoy to return for the source envoy which defines the owning component. The base implementation will 
        /// already return the owning component for types defined for single components.
        /// </summary>
        /// <param name="envoy">An envoy for a node whose parent or other ancestor defines a type.</param>
        /// <returns>The envoy whose source defines the owning container of the member of the given type.</returns>
        Envoy GetOwningComponentDefinitionEnvoy(Envoy envoy);
    }
}
