using System.Collections.Generic;

using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// <see cref="IInitializeEnvoy"/> for referenced component definitions.
    /// </summary>
    public class ReferencedComponentEnvoyInitializer : EnvoyService, IInitializeEnvoy
    {
        /// <summary>
        /// Always adds the binding keyword ComponentDefinition
        /// </summary>
        /// <remarks>
        /// This is important since we reuse ComponentDefinitions for
        /// NewReferencedComponentDefinitionRequest and the features
        /// which currently depend on the ComponentDefinition binding
        /// are not yet ready for reuse.
        /// </remarks>
        public BindingKeyword InitializeItem(Envoy envoy, IList<BindingKeyword> addKeywords, IList<BindingKeyword> removeKeywords, bool newDefinition)
        {
            // The envoy, the keyword lists and newDefinition are not read. Every referenced
            // component definition, new or existing, gets the same keyword.
            return (BindingKeyword)ComponentDefinition.BindingKeyword;
        }

        /// <inheritdoc/>
        public void FinalizeInitialization(Envoy envoy, bool newDefinition)
        {
            // nop
        }

        /// <inheritdoc/>
        public void InitializeProject()
        {
            // nop
        }
    }
}
