using System.Collections.Generic;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// An envoy service that initializes the envoy of a new or loaded item: the keyword the item is bound to, and what a
    /// new definition starts with.
    /// </summary>
    public interface IInitializeEnvoy
    {
        /// <summary>Initializes the item.</summary>
        /// <param name="envoy">The envoy.</param>
        /// <param name="addKeywords">Keywords the envoy gets.</param>
        /// <param name="removeKeywords">Keywords the envoy loses.</param>
        /// <param name="newDefinition">Whether the definition is new.</param>
        /// <returns>The keyword the item binds to.</returns>
        BindingKeyword InitializeItem(Envoy envoy, IList<BindingKeyword> addKeywords, IList<BindingKeyword> removeKeywords, bool newDefinition);

        /// <summary>Finishes the initialization once the definition is there.</summary>
        /// <param name="envoy">The envoy.</param>
        /// <param name="newDefinition">Whether the definition is new.</param>
        void FinalizeInitialization(Envoy envoy, bool newDefinition);

        /// <summary>Initializes the project the item is in.</summary>
        void InitializeProject();
    }
}
