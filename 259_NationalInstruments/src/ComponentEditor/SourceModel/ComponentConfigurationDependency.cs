using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Describes a dependency between an element and a component configuration.
    /// </summary>
    public class ComponentConfigurationDependency : Dependency
    {
        /// <summary>
        /// Creates an instance of the <see cref="ComponentConfigurationDependency"/> class.
        /// Use this contructor when creating a dependency that does not receive change notifications.
        /// </summary>        
        public ComponentConfigurationDependency(IQualifiedSource source)
            : base(source) { }

        /// <summary>
        /// Creates an instance of the <see cref="ComponentConfigurationDependency"/> class.
        /// Use this contructor when you would like to receive change notifications.
        /// </summary>
        /// <param name="source">The dependency's source.</param>
        /// <param name="observer">An object that implements <see cref="IDependencyTargetExportChanged"/> and will receive change notifications.</param>
        /// <param name="propertyNames">A collection of property names as described by <see cref="Dependency.PropertyNames"/>.</param>
        public ComponentConfigurationDependency(IQualifiedSource source, IDependencyTargetExportChanged observer, IEnumerable<string> propertyNames)
            : base(source, observer, propertyNames) { }

        /// <inheritdoc/>
        protected override IDependencyTargetExport GetSpecificDependencyTargetExport(Envoy target)
        {
            // Only the first matching export service is used; with none bound this yields null.
            return target.QueryService<IComponentConfigurationDependencyTargetExport>().FirstOrDefault();
        }

        /// <inheritdoc/>
        public override CachedDependency CreateCachedDependency()
        {
            // The cached dependency records only the target name and this element's identifier,
            // enough to invalidate dependents later.
            InvalidatingCachedDependency cachedDependency = InvalidatingCachedDependency.CreateInvalidatingCachedDependency(
                ElementCreateInfo.ForNew);
            cachedDependency.TargetName = TargetName;
            cachedDependency.AddSourceIdentifier(Element.Identifier);
            return cachedDependency;
        }
    }
}
