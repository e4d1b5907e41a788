using System;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Mutation to remove corrupt non-mirrored HLS subtargets under appropriate system definitions
    /// </summary>
    internal sealed class MutateCorruptNonMirroredHlsSubtargetsUnderHardwareSubtarget : ForwardMutation
    {
        /// <summary>
        /// Creates an instance of <see cref="MutateCorruptNonMirroredHlsSubtargetsUnderHardwareSubtarget"/>
        /// </summary>
        /// <param name="version">The <see cref="System.Version"/> for this mutation</param>
        /// <param name="dateAdded">The <see cref="DateTime"/> that this mutation was added</param>
        public MutateCorruptNonMirroredHlsSubtargetsUnderHardwareSubtarget(string version, DateTime dateAdded) : base(version, dateAdded)
        {
        }

        /// <inheritdoc />
        public override bool MutateForward(ref System.Xml.Linq.XElement rootElement, out System.Collections.Generic.IDictionary<string, Version> addedNamespaces)
        {
            // The out parameter must be assigned before any return; null signals no namespaces
            // were added when the file is not a project.
            addedNamespaces = null;

            // Non-project files are left untouched, and false reports that nothing changed.
            if (!MutationHelpers.IsProjectFile(rootElement))
            {
                return false;
            }

            var mutationHelper = new ExpressComponentMutationHelper(rootElement);
            // The helper's result reports whether the file changed, and it fills addedNamespaces
            // itself.
            return mutationHelper.MutateCorruptNonMirroredHlsSubtargetsUnderHardwareSubtarget(out addedNamespaces);
        }
    }
}
