/*
 * Replaces the UndockedBounds attribute on docked constant facades with an UndockedSize attribute
 * that keeps only part of the bounds. MutateForward gathers every Literal, ClusterLiteral,
 * ArrayLiteral, IONameConstant and OpaqueRefnumLiteral under the root and collects the
 * DockedConstantFacade elements beneath each. It then rewrites those facades whose bounds split
 * into exactly four values. It returns true if at least one facade was converted, and backward
 * mutation is not supported.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.MocCommon.SourceModel
{
    internal sealed class UndockedSizeMutation : IXmlMutation
    {
        /// <summary>
        /// The persisted names the mutation reads and writes: the literals (MocCommon namespace) whose docked
        /// facades change, and the facade's old and new size attributes.
        /// </summary>
        private static class Names
        {
            public static readonly XName Literal = XName.Get("Literal", XmlNamespaces.MocCommon);
            public static readonly XName ClusterLiteral = XName.Get("ClusterLiteral", XmlNamespaces.MocCommon);
            public static readonly XName ArrayLiteral = XName.Get("ArrayLiteral", XmlNamespaces.MocCommon);
            public static readonly XName IONameConstant = XName.Get("IONameConstant", XmlNamespaces.MocCommon);
            public static readonly XName OpaqueRefnumLiteral = XName.Get("OpaqueRefnumLiteral", XmlNamespaces.MocCommon);
            public static readonly XName DockedConstantFacade = XName.Get("DockedConstantFacade", XmlNamespaces.MocCommon);
            public static readonly XName UndockedBounds = "UndockedBounds";
            public static readonly XName UndockedSize = "UndockedSize";
        }

        private static readonly Version _version = VersionExtensions.Parse("4.0.0d1");
        private static readonly DateTime _date = new DateTime(2015, 08, 01);

        #region IXmlMutation Members

        /// <inheritdoc />
        public MutationAttributes Attributes
        {
            get { return MutationAttributes.NonAssemblyUpdating; }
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

        /// <inheritdoc />
        public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            bool mutationOccurred = false;

            // XName instances are atomized, so these equal the matching Names fields and select
            // the same elements.
            XName literalName = XName.Get(Names.Literal.LocalName, Names.Literal.NamespaceName);
            XName clusterName = XName.Get(Names.ClusterLiteral.LocalName, Names.ClusterLiteral.NamespaceName);
            XName arrayName = XName.Get(Names.ArrayLiteral.LocalName, Names.ArrayLiteral.NamespaceName);
            XName ioName = XName.Get(Names.IONameConstant.LocalName, Names.IONameConstant.NamespaceName);
            XName refName = XName.Get(Names.OpaqueRefnumLiteral.LocalName, Names.OpaqueRefnumLiteral.NamespaceName);
            XName dockedName = XName.Get(Names.DockedConstantFacade.LocalName, Names.DockedConstantFacade.NamespaceName);

            List<XElement> candidateElements = new List<XElement>();
            // Descendants excludes the root, so a literal that is itself the root element is not
            // searched.
            candidateElements.AddRange(rootElement.Descendants(literalName));
            candidateElements.AddRange(rootElement.Descendants(clusterName));
            candidateElements.AddRange(rootElement.Descendants(arrayName));
            candidateElements.AddRange(rootElement.Descendants(ioName));
            candidateElements.AddRange(rootElement.Descendants(refName));

            List<XElement> intrinsicElements = new List<XElement>();

            foreach (var element in candidateElements)
            {
                // Nested literals, such as a Literal inside a ClusterLiteral, add the same facade
                // more than once. The second visit finds no UndockedBounds and leaves the facade
                // alone.
                intrinsicElements.AddRange(element.Descendants(dockedName).ToList());
            }

            foreach (XElement element in intrinsicElements)
            {
                // A facade without UndockedBounds keeps an empty string, which splits into one
                // empty entry and is therefore skipped.
                var size = string.Empty;
                if (element.Attribute(Names.UndockedBounds) != null)
                    size = element.Attribute(Names.UndockedBounds).Value;
                // Empty entries are not removed, so extra whitespace between values changes the
                // count and leaves the attribute unconverted.
                string[] dims = size.Split(new char[] { }); //default split on white space characters
                if (dims.Length == 4)
                {
                    // Only the third and fourth values are kept, so bounds "10 20 300 150" become
                    // UndockedSize "300 150".
                    size = dims[2] + " " + dims[3];
                    // The old attribute is dropped so the facade carries only the new one. Bounds
                    // with any other count keep UndockedBounds untouched.
                    element.Attribute(Names.UndockedBounds).Remove();
                    element.Add(new XAttribute(Names.UndockedSize, size));
                    mutationOccurred = true;
                }
            }
            // True only if at least one facade was rewritten, which also tells the caller whether
            // the document changed.
            return mutationOccurred;
        }

        /// <inheritdoc />
        public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            // Backward conversion is not supported and always throws.
            throw new NotSupportedException();
        }

        #endregion
    }
}
