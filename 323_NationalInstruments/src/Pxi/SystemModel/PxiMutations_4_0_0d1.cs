/*
 * Defines a forward-only XML mutation, tagged with version 4.0.0d1, that rewrites PXI process
 * names inside project files. MutateForward first checks that the root element is a project file.
 * It then runs three renames, each passing an old and a new name to
 * MutateProcessNameChangeUtilities.MutateProcessName, and combines their results so it reports a
 * change when any rename made one. In every rename the new name is the old one followed by a slash
 * and the part name. MutateBackward throws instead of reversing the change.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.Pxi.SystemModel
{
    internal class PxiMutations_4_0_0d1 : IXmlMutation
    {
        /// <inheritdoc />
        public MutationAttributes Attributes
        {
            get { return MutationAttributes.AdvancedOnly; }
        }

        /// <inheritdoc />
        public Version Version
        {
            get { return _version; }
        }

        /// <inheritdoc />
        public DateTime DateAdded
        {
            get { return _date; }
        }

        /// <summary>
        /// The units specified as .ini or .dat files migrated to the SDK when it became open source.
        /// Project files reference those files by a non-nit process name. This mutation changes the
        /// process name from the non-nit name to the nit process name. This mutation is only applied
        /// to project files.
        /// </summary>
        public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            // This mutation adds no namespaces, so the out value is null on every path that
            // returns.
            addedNamespaces = null;
            if (!rootElement.IsProjectFile())
            {
                return false;
            }
            var mutated = MutateTimingBoard(rootElement);
            // The compound |= does not short-circuit, so each later rename still runs after an
            // earlier one has already reported a change.
            mutated |= MutatePxiMxiBoard(rootElement);
            mutated |= MutatePxiController(rootElement);
            return mutated;
        }

        /// <inheritdoc />
        public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            // Downgrading a file through this mutation is not possible; any backward call throws.
            throw new NotSupportedException();
        }

        private bool MutateTimingBoard(XElement rootElement)
        {
            return MutateProcessNameChangeUtilities.MutateProcessName(rootElement,
                "[{http://www.ni.com/SystemDesigner/Pxi/SystemModel}PXIe-6674T]PXIe-6674T",
                "[{http://www.ni.com/SystemDesigner/Pxi/SystemModel}PXIe-6674T]PXIe-6674T/PXIe-6674T");
        }

        private bool MutatePxiMxiBoard(XElement rootElement)
        {
            return MutateProcessNameChangeUtilities.MutateProcessName(rootElement,
                "[{http://www.ni.com/SystemDesigner/Pxi/SystemModel}PXIe-8374]PXIe-8374",
                "[{http://www.ni.com/SystemDesigner/Pxi/SystemModel}PXIe-8374]PXIe-8374/PXIe-8374");
        }

        private bool MutatePxiController(XElement rootElement)
        {
            // Two controller models are handled in turn, reusing the same pair of locals; for
            // example, the 8133 name becomes the same text with "/PXIe-8133" appended.
            var oldProcessName = "[{http://www.ni.com/SystemDesigner/Pxi/SystemModel}PXIe-8133]PXIe-8133";
            var newProcessName = "[{http://www.ni.com/SystemDesigner/Pxi/SystemModel}PXIe-8133]PXIe-8133/PXIe-8133";
            var mutated = MutateProcessNameChangeUtilities.MutateProcessName(rootElement, oldProcessName, newProcessName);

            oldProcessName = "[{http://www.ni.com/SystemDesigner/Pxi/SystemModel}PXIe-8135]PXIe-8135";
            newProcessName = "[{http://www.ni.com/SystemDesigner/Pxi/SystemModel}PXIe-8135]PXIe-8135/PXIe-8135";
            mutated |= MutateProcessNameChangeUtilities.MutateProcessName(rootElement, oldProcessName, newProcessName);

            return mutated;
        }

        private static readonly Version _version = "4.0.0d1".Parse();
        private static readonly DateTime _date = new DateTime(2015, 7, 23);
    }
}
