using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;

// Written new (no part declares it): the element removal of the namespace schemas (309's MocCommon schema; 351's
// names it too).
namespace NationalInstruments.SourceModel.Mutation
{
    /// <summary>
    /// Removes every element of a name (with its content), in files older than the mutation's version.
    /// </summary>
    public class RemoveElementMutation : IXmlMutation
    {
        private readonly XName _elementName;

        /// <summary>
        /// Initializes a new instance of the <see cref="RemoveElementMutation"/> class.
        /// </summary>
        /// <param name="elementName">The name of the elements removed.</param>
        /// <param name="version">The namespace version the mutation brings a file to.</param>
        /// <param name="dateAdded">When the mutation was added.</param>
        public RemoveElementMutation(XName elementName, string version, DateTime dateAdded)
        {
            _elementName = elementName;
            Version = version.Parse();
            DateAdded = dateAdded;
        }

        /// <inheritdoc />
        public MutationAttributes Attributes => MutationAttributes.Forward;

        /// <inheritdoc />
        public Version Version { get; }

        /// <inheritdoc />
        public DateTime DateAdded { get; }

        /// <inheritdoc />
        public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            var elements = rootElement.Descendants(_elementName).ToList();
            elements.ForEach(element => element.Remove());
            return elements.Count > 0;
        }

        /// <inheritdoc />
        public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            // Forward only: the removed content is gone.
            addedNamespaces = null;
            return false;
        }
    }
}
