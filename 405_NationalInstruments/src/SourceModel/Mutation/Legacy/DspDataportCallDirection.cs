using System.ComponentModel.Composition;
using System.Collections.Generic;
using System.Xml.Linq;
using System;

namespace NationalInstruments.SourceModel.Mutation.Legacy
{
    /// <summary>
    /// Adds the attribute CallDirection to DSP diagram DataPort element
    /// </summary>
    [Export(typeof(LegacyMutation))]
    internal class DspDataportCallDirection : LegacyMutation
    {
        private const string DspDiagramNamespace = @"http://www.vendor.example/LabVIEW.DspDiagram";

        /// <summary>
        /// Modifies the specified <see cref="XElement"/>.
        /// </summary>
        /// <param name="rootElement">The <see cref="XElement"/> to mutate.</param>
        /// <param name="fileExtension">The file extension.</param>
        /// <param name="addedNamespaces">The added namespaces.</param>
        /// <returns><see langword="true"/> if the <paramref name="rootElement"/> was modified.</returns>
        public override Boolean Mutate(ref XElement rootElement, String fileExtension, IDictionary<String, Version> addedNamespaces)
        {
            // Only DSP diagram files with the exact extension .gmrd are changed; the comparison is
            // case-sensitive.
            if (fileExtension != @".gmrd")
            {
                return false;
            }
            bool modified = false;
            foreach (XElement dataportElement in rootElement.Descendants(XName.Get("DataPort", DspDiagramNamespace)))
            {
                var directionAttribute = dataportElement.Attribute("Direction");
                // A DataPort without a Direction attribute is treated as an Input port. For
                // example, a port with no Direction gets CallDirection="Input".
                String direction = directionAttribute != null ? directionAttribute.Value : "Input";

                // Only change dataport call type when it has not been set to another value
                if (dataportElement.Attribute("CallDirection") == null)
                {
                    // The new CallDirection copies the port's existing Direction value, such as
                    // "Output".
                    dataportElement.SetAttributeValue("CallDirection", direction);
                    modified = true;
                }
            }
            // Running this a second time returns false, since every port then already carries
            // CallDirection.
            return modified;
        }
    }
}
