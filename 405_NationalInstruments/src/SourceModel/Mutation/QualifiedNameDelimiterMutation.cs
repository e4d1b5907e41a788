using System;
using System.Xml.Linq;
using NationalInstruments.Composition;

namespace NationalInstruments.SourceModel.Mutation
{
    /// <summary>
    /// Brings the qualified names of a file saved before the version to the delimiter that reads back now: the
    /// identifiers were separated by ':', now by "::" (<see cref="NationalInstruments.Core.QualifiedName.Parse"/>); an
    /// escaped "\:" inside an identifier stays. Runs after <see cref="QualifiedNameEncodingMutation"/>.
    /// </summary>
    public class QualifiedNameDelimiterMutation : QualifiedNameMutation
    {
        /// <summary>
        /// Creates the mutation of every qualified-name property of the elements of a namespace.
        /// </summary>
        /// <param name="host">The host whose factories tell the elements' types.</param>
        /// <param name="version">The version the mutation brings a file to.</param>
        /// <param name="dateAdded">The date the mutation was added.</param>
        /// <param name="namespaceName">The namespace.</param>
        public QualifiedNameDelimiterMutation(ICompositionHost host, string version, DateTime dateAdded, string namespaceName)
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
        public QualifiedNameDelimiterMutation(string version, DateTime dateAdded, XName elementName, string attributeName)
            : base(version, dateAdded, elementName, attributeName)
        {
        }

        /// <inheritdoc />
        protected override string Rewrite(string text)
        {
            return string.Join("::", Split(text, false));
        }
    }
}
