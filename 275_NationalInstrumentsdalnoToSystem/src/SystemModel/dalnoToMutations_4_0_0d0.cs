/*
 * Upgrades project files by moving PXIe-6674T process names from the PXI system-model namespace
 * into this plugin's namespace, then deleting content references to the renamed process.
 * MutateForward checks the file type and reports whether anything changed, and MutateTimingBoard
 * does the rewriting.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Mutation;
using NationalInstruments.DynamicProperties;
using System.Xml.Linq;

namespace NationalInstruments.dalnoTo.SystemDesign.Plugin.SystemModel
{
	class dalnoToMutations_4_0_0d0 : ForwardMutation
	{
        public dalnoToMutations_4_0_0d0(string version, DateTime dateAdded) : base(version, dateAdded)
        {
        }

        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            // No namespace is ever reported as added. The out parameter is assigned before the
            // early return because C# requires it.
            addedNamespaces = null;
            // Only project files should be upgraded.
            if (!MutationHelpers.IsProjectFile(rootElement))
            {
                return false;
            }

            var hasModified = false;
            hasModified |= MutateTimingBoard(rootElement);

            return hasModified;
        }

        private static bool MutateTimingBoard(XElement rootElement)
        {
            var oldNamespace = "{http://www.ni.com/SystemDesigner/Pxi/SystemModel}";
            var newNamespace = "{http://www.ni.com/dalnoTo.LabVIEW.Extensions/SystemModel}";

            // Names use the {namespace}local form that XName prints. The three pairs cover the
            // bracketed name with a path suffix, the bracketed name alone, and the bare qualified
            // name.
            var oldNamesAndNewNames = new List<Tuple<string, string>>()
            {
                new Tuple<string, string>("[" + oldNamespace + "PXIe-6674T]PXIe-6674T/PXIe-6674T", "[" + newNamespace + "JalmeTec6674T]JalmeTec6674T"),
                new Tuple<string, string>("[" + oldNamespace + "PXIe-6674T]PXIe-6674T", "[" + newNamespace + "JalmeTec6674T]JalmeTec6674T"),
                new Tuple<string, string>(oldNamespace + "PXIe-6674T", newNamespace + "JalmeTec6674T")
            };

            var hasModified = MutateUtilities.MutateProcessName(rootElement, oldNamesAndNewNames);
            // Runs after the rename and targets the new name. Because |= still evaluates the call,
            // the delete runs even when the rename already changed something.
            hasModified |= MutateUtilities.DeleteContentReferences(rootElement, "[" + newNamespace + "JalmeTec6674T]JalmeTec6674T");
            return hasModified;
        }
	}
}
