using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.SourceModel.Mutation
{
    /// <summary>
    /// Change the two  boolean properties of Node Properties (Name, FPGA):
    /// 	-	AllowMultipleSelection
    ///		- 	MultipleSelectionTypesEnabled
    /// to a single enum property:
    /// 	- 	MultipleSelectionMode
    /// </summary>
    public class NameControlMultipleSelectionMutation : IXmlMutation
    {
        private static readonly XName NameControlName = XName.Get("IONameControl", "http://www.ni.com/Controls.LabVIEW.Design");
        private static readonly XName FpgaNameControlName = XName.Get("FpgaNameControl", "http://www.ni.com/LabVIEW.FPGA");
        private static readonly XName AllowMultipleSelectionName = XName.Get("AllowMultipleSelection");
        private static readonly XName MultipleSelectionTypesEnabledName = XName.Get("MultipleSelectionTypesEnabled");
        private static readonly XName MultipleSelectionModeName = XName.Get("MultipleSelectionMode");

        private Version _version;

        /// <summary>
        /// Initializes a new instance of the <see cref="NameControlMultipleSelectionMutation "/> class.
        /// </summary>
        /// <param name="version">The version.</param>
        public NameControlMultipleSelectionMutation(Version version)
        {
            _version = version;
        }

        /// <summary>
        /// Gets the mutation attributes.
        /// </summary>
        /// <value>The attributes.</value>
        public MutationAttributes Attributes
        {
            get
            {
                return MutationAttributes.FastForwards;
            }
        }


        /// <summary>
        /// Gets the date added.
        /// </summary>
        /// <value>The date.</value>
        public DateTime DateAdded
        {
            get
            {
                return new DateTime(2016, 12, 06);
            }
        }

        /// <summary>
        /// Gets the version.
        /// </summary>
        /// <value>The version.</value>
        public Version Version
        {
            get
            {
                return _version;
            }
        }

        /// <summary>
        /// Mutations a backward.
        /// </summary>
        /// <param name="rootElement">The root element.</param>
        /// <param name="addedNamespaces">The added namespaces.</param>
        /// <returns></returns>
        public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            // Only forward mutation is supported; the two flags cannot be restored from the single
            // mode.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Mutations a forward.
        /// </summary>
        /// <param name="rootElement">The root element.</param>
        /// <param name="addedNamespaces">The added namespaces.</param>
        /// <returns></returns>
        public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            bool mutationOccurred = false;

            // Both control kinds are handled the same way; an element matching both queries cannot
            // occur because each XName has its own namespace, so no control is visited twice.
            foreach (var multipleSelectionControl in rootElement.DescendantsAndSelf(NameControlName).Concat(rootElement.DescendantsAndSelf(FpgaNameControlName)))
            {
                var allowMultipleSelectionElement = multipleSelectionControl.Attribute(AllowMultipleSelectionName);
                // Controls saved without AllowMultipleSelection are left untouched and do not
                // count as a change, so a file already in the new format returns false.
                if (allowMultipleSelectionElement != null)
                {
                    var multipleSelectionTypesEnabledElement = multipleSelectionControl.Attribute(MultipleSelectionTypesEnabledName);
                    // Only the exact serialized text "[bool]True" enables a mode; any other value,
                    // including "[bool]False", writes no MultipleSelectionMode and lets the enum
                    // take its default.
                    if (allowMultipleSelectionElement.Value == "[bool]True")
                    {
                        // When multiple selection was allowed but no type list was saved, both
                        // list and range selection are enabled.
                        if (multipleSelectionTypesEnabledElement == null)
                        {
                            multipleSelectionControl.SetAttributeValue(MultipleSelectionModeName, "[MultipleSelectionModes]List, Range");
                        }
                        else
                        {
                            // The old flags attribute is copied as is, so its text must already be
                            // in the MultipleSelectionModes enum format.
                            multipleSelectionControl.SetAttributeValue(MultipleSelectionModeName, multipleSelectionTypesEnabledElement.Value);
                        }
                    }

                    // Both old attributes are removed whether or not a mode was written, so
                    // running the mutation again finds nothing to change.
                    multipleSelectionTypesEnabledElement?.Remove();
                    allowMultipleSelectionElement.Remove();

                    mutationOccurred = true;
                }
            }

            return mutationOccurred;
        }
    }
}
