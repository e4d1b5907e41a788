/*
 * A forward mutation that returns false and leaves rootElement unchanged when the XML is not a
 * project file. For project files it delegates to the shared ExpressComponentMutationHelper, whose
 * result and namespace output become this method's results.
 */
using System.Collections.Generic;
using System.Xml.Linq;

using NationalInstruments.Core;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Mutation for changing Project.AltairBitfileBuildSpec to Project.BitfileBuildSpec and add in the
    /// target type.
    /// </summary>
    internal sealed class MutateAltairBitfileBuildSpecsToComponent : ForwardMutation
    {
        /// <inheritdoc />
        public MutateAltairBitfileBuildSpecsToComponent(string version, System.DateTime dateAdded)
            : base(version, dateAdded)
        {
        }

        /// <inheritdoc />
        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, System.Version> addedNamespaces)
        {
            // Assigned before the early return so the out parameter is set on every path.
            addedNamespaces = null;
            if(!MutationHelpers.IsProjectFile(rootElement))
            {
                return false;
            }

            var helper = new ExpressComponentMutationHelper(rootElement);
            return helper.MutateAltairBitfileBuildSpecsToComponent(out addedNamespaces);
        }
    }
}
