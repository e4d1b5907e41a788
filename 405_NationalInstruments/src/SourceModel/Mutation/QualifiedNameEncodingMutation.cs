using System;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Composition;

namespace NationalInstruments.SourceModel.Mutation
{
    /// <summary>
    /// Brings the qualified names of a file saved before the version to the encoding that reads back now: older files
    /// escaped with '\' every character of an identifier that a code identifier may not hold ("\1a\ b"); now only ':'
    /// and '\' are escaped ("1a b"). The ':' between identifiers stays (<see cref="QualifiedNameDelimiterMutation"/>
    /// changes it next).
    /// </summary>
    public class QualifiedNameEncodingMutation : QualifiedNameMutation
    {
        /// <summary>
        /// Creates the mutation of every qualified-name property of the elements of a namespace.
        /// </summary>
        /// <param name="host">The host whose factories tell the elements' types.</param>
        /// <param name="version">The version the mutation brings a file to.</param>
        /// <param name="dateAdded">The date the mutation was added.</param>
        /// <param name="namespaceName">The namespace.</param>
        public QualifiedNameEncodingMutation(ICompositionHost host, string version, DateTime dateAdded, string namespaceName)
            : base(host, version, dateAdded, namespaceName)
        {
        }

        /// <summary>
        /// Creates the mutation of one attribute of the elements of a name.
        /// </summary>
        /// <param name="version">The version the mutation brings a file to.</param>
        /// <param name="dateAdded">The date the mutation was added.</param>
        /// <param name="elementName">The elements.</param>
        /// <param name="attributeName">The attribute that holds a qualified name.</param>
        public QualifiedNameEncodingMutation(string version, DateTime dateAdded, XName elementName, string attributeName)
            : base(version, dateAdded, elementName, attributeName)
        {
        }

        /// <inheritdoc />
        protected override string Rewrite(string text)
        {
            return string.Join(":", Split(text, true).Select(identifier => identifier.Replace("\\", "\\\\").Replace(":", "\\:")));
        }
    }
}
