using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SourceModel
{
    // Written new: the member 309's function and class definitions and 295's shared library definition override
    // (declared nowhere).
    public abstract partial class Definition
    {
        /// <summary>
        /// Gets whether the definition takes part in linking across models of computation: none by default.
        /// </summary>
        public virtual bool SupportsMCLinking => false;

        /// <summary>
        /// Gets the loaded definitions of the same file in the project's other linked contexts (the definitions of the
        /// envoys linked to this definition's envoy, this one excluded): 309's class editor finds a class in another
        /// target scope among them.
        /// </summary>
        public IEnumerable<Definition> LinkedDefinitions =>
            ReferencingEnvoy?.LoadedLinkedEnvoys.Select(envoy => envoy.ReferenceDefinition) ?? Enumerable.Empty<Definition>();
    }
}
