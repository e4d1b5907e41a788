/*
 * Defines a forward-only XML mutation, tagged with version 4.0.0d2, that leaves the document
 * untouched and instead reports two namespaces to be added to project files, each at version
 * 4.0.0d0. MutateForward returns true with both namespaces for every project file, and false with
 * a null dictionary for any other file. MutateBackward throws.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.Pxi.SystemModel
{
    internal class PxiMutations_4_0_0d2 : IXmlMutation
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
        /// Adds the LabVIEW PXI extensions and LabVIEW dalnoTo extensions namespaces.
        /// This mutation is only applied to project files.
        /// </summary>
        public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            if (!rootElement.IsProjectFile())
            {
                return false;
            }
            // The element itself is never edited; the whole change is carried by this out
            // dictionary, keyed by namespace URI with the version recorded for each.
            addedNamespaces = new Dictionary<string, Version>
            {
                /* PXI Platform Framework */
                {"http://www.ni.com/Pxi.Platform.LabVIEW.Extensions/SystemModel", "4.0.0d0".Parse()},
                /* MxIe Synchronization Framework */
                {"http://www.ni.com/dalnoTo.LabVIEW.Extensions/SystemModel", "4.0.0d0".Parse()}
            };
            // True is returned without inspecting the existing document, so every project file
            // that reaches this line reports a change.
            return true;
        }

        /// <inheritdoc />
        public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            throw new NotSupportedException();
        }

        private static readonly Version _version = "4.0.0d2".Parse();
        private static readonly DateTime _date = new DateTime(2015, 8, 24);
    }
}
