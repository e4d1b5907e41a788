using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Mutation for converting HLS Custom Devices and Python Nodes to HLS Components.
    /// </summary>
    internal sealed class MutateHlsTargetsToComponents : ForwardMutation
    {
        public MutateHlsTargetsToComponents(string version, System.DateTime dateAdded)
            : base(version, dateAdded)
        {
        }

        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, System.Version> addedNamespaces)
        {
            // Can never add or remove a namespace in this mutation.
            addedNamespaces = null;

            // Non-project files return false, meaning nothing was changed.
            if (!MutationHelpers.IsProjectFile(rootElement))
            {
                return false;
            }

            var helper = new ExpressComponentMutationHelper(rootElement);
            return helper.MutateHlsTargetsToComponents(out addedNamespaces);
        }
    }
}
