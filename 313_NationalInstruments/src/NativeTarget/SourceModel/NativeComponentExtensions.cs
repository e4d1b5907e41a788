using NationalInstruments.Dfir.Component;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.NativeTarget.SourceModel
{
    /// <summary>
    /// Extension methods for native components.
    /// </summary>
    public static class NativeComponentExtensions
    {
        /// <summary>
        /// Gets a boolean indicating whether this definition supports debugging.
        /// </summary>
        /// <param name="componentDefinition">Component definition.</param>
        /// <returns>True if the component definition supports debugging.</returns>
        public static bool IsDebuggableComponent(this ComponentDefinition componentDefinition)
        {
            var buildableSubtype = componentDefinition.DefaultConfiguration.ComponentSubtype as IBuildableComponentSubtype;

            // Subtypes that are not buildable never support debugging.
            return buildableSubtype == null ? false : buildableSubtype.SupportsDebugging;
        }
    }
}
