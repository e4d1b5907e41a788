/*
 * Forward-only mutation that acts only on project files. For those it reports the Mxi system model
 * namespace at 4.0.0d0 as added, without editing the XML. For any other document it returns false
 * and reports nothing.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.Desktop.SystemModel
{
    /// <summary>
    /// A mutation that adds the Mxi system model namespace to project files.
    /// </summary>
    internal class MxiMutations_4_0_0d0 : IXmlMutation
    {
        private static readonly Version _version = "4.0.0d0".Parse();
        private static readonly DateTime _date = new DateTime(2015, 9, 2);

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

        /// <inheritdoc />
        public MutationAttributes Attributes
        {
            get { return MutationAttributes.ForwardOnly; }
        }

        /// <inheritdoc />
        public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            // Set first so that the early return for non-project files still leaves the out
            // parameter assigned to null.
            addedNamespaces = null;
            if (!MutationHelpers.IsProjectFile(rootElement))
            {
                return false;
            }

            // The root element is not modified here, so returning true with this dictionary is the
            // mutation's whole effect.
            addedNamespaces = new Dictionary<string, Version>
            {
                { "http://www.ni.com/Mxi.Devices.LabVIEW.Extensions/SystemModel", "4.0.0d0".Parse() }
            };
            return true;
        }

        /// <inheritdoc />
        public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            // Backward migration is not offered, in line with the ForwardOnly attribute.
            throw new NotSupportedException();
        }
    }
}
