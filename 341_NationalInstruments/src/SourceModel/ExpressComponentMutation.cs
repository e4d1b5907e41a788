using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Mutation for updating <see cref="NationalInstruments.Project.HardwareSpecModel"/> attribute values
    /// to be compatible with the <see cref="NationalInstruments.ExpressCompiler.HardwareComponentCatalogItem"/>.
    /// </summary>
    internal sealed class ExpressComponentMutation : ForwardMutation
    {
        /// <inheritdoc />
        public ExpressComponentMutation(string version, System.DateTime dateAdded)
            : base(version, dateAdded)
        {
        }

        /// <inheritdoc />
        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, System.Version> addedNamespaces)
        {
            // Can never add or remove a namespace in this mutation.
            addedNamespaces = null;

            // Only project files are changed. Any other document is reported as unchanged.
            if (!MutationHelpers.IsProjectFile(rootElement))
            {
                return false;
            }

            var helper = new ExpressComponentMutationHelper(rootElement);
            // The helper may assign addedNamespaces, which overrides the null set above.
            return helper.DoExpressComponentMutation(out addedNamespaces);
        }
    }
}
