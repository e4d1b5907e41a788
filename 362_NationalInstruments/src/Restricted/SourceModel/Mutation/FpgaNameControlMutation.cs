using System;
using System.Linq;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.Restricted.SourceModel.Mutation
{
    /// <summary>
    /// Handles conversion of the existing IONameControl element to the new FpgaNameControl element in the target Controls namespace.
    /// </summary>
    public class FpgaNameControlMutation : ElementRenameMutation
    {
        /// <summary>
        /// Creates a new instance of the FpgaNameControlMutation class.
        /// </summary>
        /// <param name="version">Version</param>
        /// <param name="dateAdded">Date of the mutation</param>
        /// <param name="versionOfNewNamespace">Version of the mutated file.</param>
        public FpgaNameControlMutation(Version version, DateTime dateAdded, Version versionOfNewNamespace)
            : base(_ioNameControlName, _fpgaNameControlName, version, dateAdded, MutationAttributes.MutatesUserVisibleProperties | MutationAttributes.MutatesObjectData, versionOfNewNamespace)
        {
        }

        /// <summary>
        /// Renames any IONameControls defined for targets where UdrNamespace and UdrClass matches the list of pairs.
        /// </summary>
        /// <param name="element">Element to check.</param>
        /// <param name="oldName">Name of the elements to rename.</param>
        protected override bool ShouldRename(XElement element, XName oldName)
        {
            // Only elements with the old name are candidates. Matching an element still requires
            // its UDR pair to be in the list.
            if (element.Name != oldName)
            {
                return false;
            }

            var udrNamespaceAttribute = element.Attribute("UdrNamespace");
            // A missing attribute becomes an empty string, and a "[string]" prefix is stripped
            // before comparing. For example, "[string]FPGA" compares as "FPGA".
            var udrNamespace = udrNamespaceAttribute != null ? udrNamespaceAttribute.Value : string.Empty;
            udrNamespace = udrNamespace.StartsWith("[string]", StringComparison.Ordinal) ? udrNamespace.Remove(0, "[string]".Length) : udrNamespace;

            var udrClassAttribute = element.Attribute("UdrClass");
            var udrClass = udrClassAttribute != null ? udrClassAttribute.Value : string.Empty;
            udrClass = udrClass.StartsWith("[string]", StringComparison.Ordinal) ? udrClass.Remove(0, "[string]".Length) : udrClass;

            // Tuple equality compares by value, so a new tuple matches an entry in the array.
            // Matching is exact and case-sensitive.
            return _classNamespacePairsToConvert.Contains(new Tuple<string, string>(udrNamespace, udrClass));
        }

        private static readonly XName _ioNameControlName = XName.Get("IONameControl", "http://www.ni.com/Controls.LabVIEW.Design");
        private static readonly XName _fpgaNameControlName = XName.Get("FpgaNameControl", "http://www.ni.com/LabVIEW.FPGA");
        private static readonly Tuple<string, string>[] _classNamespacePairsToConvert = 
        {
            Tuple.Create("FPGA", "Clock"),
            Tuple.Create("FPGA", "Fifo"),
            Tuple.Create("FPGA", "Memory"),
            Tuple.Create("FPGA", "Register"),
            Tuple.Create("FPGA", "IO"),
            Tuple.Create("FPGA", "Dram"),
            Tuple.Create("FPGA", "Handshake"),
            Tuple.Create("FPGA", "Semaphore")
        };
    }
}
