using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Brings panels saved before their controls' children had a tab index of their own up to date: each element of
    /// the given name that has a TabIndex passes it on to its children (<see cref="GetChildrenElements"/>: by default
    /// its direct children; a tab item's are the children of its grid).
    /// </summary>
    public class AddTabIndexPropertyMutation : IXmlMutation
    {
        private static readonly XName _tabIndexAttributeXName = XName.Get("TabIndex");
        private readonly XName _elementName;

        /// <summary>
        /// Creates the mutation.
        /// </summary>
        /// <param name="elementName">The name of the elements that pass their tab index on.</param>
        /// <param name="version">The version of the namespace that the mutation brings files to.</param>
        /// <param name="dateAdded">When the mutation was added.</param>
        /// <param name="attributes">The mutation's attributes (forward where the caller names none, as 362's schema does).</param>
        public AddTabIndexPropertyMutation(XName elementName, Version version, DateTime dateAdded, MutationAttributes attributes = MutationAttributes.Forward)
        {
            _elementName = elementName;
            Version = version;
            DateAdded = dateAdded;
            Attributes = attributes;
        }

        /// <inheritdoc />
        public MutationAttributes Attributes { get; }

        /// <inheritdoc />
        public Version Version { get; }

        /// <inheritdoc />
        public DateTime DateAdded { get; }

        /// <inheritdoc />
        public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            var result = false;
            foreach (var element in rootElement.Descendants(_elementName))
            {
                // Only elements that have a tab index pass one on.
                var tabIndexAttribute = element.Attribute(_tabIndexAttributeXName);
                if (tabIndexAttribute == null)
                {
                    continue;
                }
                foreach (var child in GetChildrenElements(element))
                {
                    child.SetAttributeValue(_tabIndexAttributeXName, tabIndexAttribute.Value);
                    result = true;
                }
            }
            return result;
        }

        /// <inheritdoc />
        public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            // The older versions read no tab index on the children, so there is nothing to take back.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Gets the children that an element passes its tab index on to.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>Its children that take the tab index.</returns>
        protected virtual IEnumerable<XElement> GetChildrenElements(XElement element)
        {
            return element.Elements();
        }
    }
}
