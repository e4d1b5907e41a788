using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Core;
using System.ComponentModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Base class for <see cref="EnvoyService"/>s setting default Component properties when first introduced
    /// to the <see cref="ComponentDefinition"/> Envoy.
    /// </summary>
    public abstract class ComponentItemInitialPropertiesService : EnvoyService
    {
        /// <summary>
        /// Determines whether or not these properties should bet set on the provided envoy
        /// </summary>
        /// <param name="envoy"></param>
        /// <param name="componentSubtype"></param>
        /// <returns></returns>
        public virtual bool ShouldSetAlwaysInclude(NationalInstruments.SourceModel.Envoys.Envoy envoy, IComponentSubtype componentSubtype)
        {
            // Each base answer is false, so a subclass opts in only to the properties it
            // overrides.
            return false;
        }

        /// <summary>
        /// Determines whether or not these are exported on the provided envoy
        /// </summary>
        /// <param name="envoy"></param>
        /// <param name="componentSubtype"></param>
        /// <returns></returns>
        public virtual bool ShouldSetExported(NationalInstruments.SourceModel.Envoys.Envoy envoy, IComponentSubtype componentSubtype)
        {
            // Overrides may use the subtype to decide, as the default service checks for a
            // library.
            return false;
        }

        /// <summary>
        /// Determines whether or not these are set in the provided envoy
        /// </summary>
        /// <param name="envoy"></param>
        /// <param name="componentDefinition"></param>
        /// <returns></returns>
        public virtual bool ShouldSetTopLevel(NationalInstruments.SourceModel.Envoys.Envoy envoy, ComponentDefinition componentDefinition)
        {
            // Takes the full definition rather than the subtype so overrides can inspect its
            // contents.
            return false;
        }
    }
}
