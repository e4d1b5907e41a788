/*
 * Forward-only XML mutation for IONameConstant elements. It replaces the AllowMultipleSelection
 * and MultipleSelectionTypesEnabled attributes with a single MultipleSelectionMode attribute.
 * Backward mutation is not supported.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Mutation to migrate the IONameConstant multiple selection type from an array of enums
    /// to a flag enum.
    /// </summary>
    public class NameConstantMultipleSelectionMutation : IXmlMutation
    {
        private static readonly XName NameConstantName = XName.Get("IONameConstant", MocCommonNamespaceSchema.ParsableNamespaceName);
        private static readonly XName AllowMultipleSelectionName = XName.Get("AllowMultipleSelection");
        private static readonly XName MultipleSelectionTypesEnabledName = XName.Get("MultipleSelectionTypesEnabled");
        private static readonly XName MultipleSelectionModeName = XName.Get("MultipleSelectionMode");

        /// <inheritdoc/>
        public MutationAttributes Attributes => MutationAttributes.MigrateWhenNewer;

        /// <inheritdoc/>
        public DateTime DateAdded => new DateTime(2016, 12, 6);

        /// <inheritdoc/>
        public Version Version => "4.9.0d2".Parse();

        /// <inheritdoc/>
        public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            // This mutation cannot undo the attribute change, so backward migration throws.
            throw new NotSupportedException();
        }

        /// <inheritdoc/>
        public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            // No namespaces are added, so the out value is always null.
            addedNamespaces = null;
            var modified = false;
            // DescendantsAndSelf also checks the root element itself.
            foreach (var nameConstant in rootElement.DescendantsAndSelf(NameConstantName))
            {
                var multipleSelectionAttribute = nameConstant.Attribute(AllowMultipleSelectionName);
                // Elements without AllowMultipleSelection are left untouched and do not count as
                // modified.
                if (multipleSelectionAttribute != null)
                {
                    var multipleSelectionListAttribute =
                        nameConstant.Attribute(MultipleSelectionTypesEnabledName);
                    // The value must match "True" exactly; "False" or "true" set no mode, though
                    // the old attributes are still removed.
                    if (multipleSelectionAttribute.Value == "True")
                    {
                        // With no type list present, the mode defaults to "List, Range".
                        if (multipleSelectionListAttribute == null)
                            nameConstant.SetAttributeValue(MultipleSelectionModeName, "List, Range");
                        else
                        {
                            // For example, AllowMultipleSelection="True" with
                            // MultipleSelectionTypesEnabled="List" gives
                            // MultipleSelectionMode="List".
                            nameConstant.SetAttributeValue(MultipleSelectionModeName,
                                multipleSelectionListAttribute.Value);
                        }
                    }

                    // Both old attributes are removed whatever the value was, so a second pass
                    // over the same element finds nothing to change.
                    multipleSelectionListAttribute?.Remove();
                    multipleSelectionAttribute.Remove();
                    modified = true;
                }
            }
            // Returns true if at least one element had AllowMultipleSelection.
            return modified;
        }
    }
}
