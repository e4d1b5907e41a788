using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel.Mutation
{
    /// <summary>
    /// The base of the mutations that bring qualified names written inside other values (custom type names, dictionaries of
    /// names, ...) from the older generation's form (identifiers joined by single colons, colons and backslashes escaped by a
    /// backslash) to this generation's (identifiers joined by "::"): a subclass says whether a file is already written in the
    /// new form, which attributes hold such values (one value each, or lists separated by ';') and how one value is rewritten,
    /// usually with <see cref="MutateEncoding"/> and <see cref="MutateDelimiter"/>. Written new: declared in no part of this
    /// generation (309's and 279's mutations derive from it, 133 calls its static rewrites).
    /// </summary>
    public abstract class QualifiedNameMutationBase : ForwardMutation
    {
        /// <summary>
        /// The last version of the platform framework's namespace whose files join identifiers by single colons (its names
        /// were re-delimited by the mutations of version 5.2.0f0).
        /// </summary>
        protected static readonly Version LastPersistenceVersionWithSingleColonDelimiters = VersionBefore("5.2.0f0".Parse());

        /// <summary>Initializes a new instance of the <see cref="QualifiedNameMutationBase"/> class.</summary>
        /// <param name="host">The composition host, whose parser factories tell the types of the file's elements.</param>
        /// <param name="version">The version of the namespace the mutation brings files to.</param>
        /// <param name="dateAdded">When the mutation was added.</param>
        /// <param name="mutationNamespace">The namespace the mutation belongs to.</param>
        protected QualifiedNameMutationBase(ICompositionHost host, string version, DateTime dateAdded, string mutationNamespace)
            : base(version, dateAdded)
        {
            Host = host;
            MutationNamespace = mutationNamespace;
        }

        /// <summary>Gets the composition host.</summary>
        protected ICompositionHost Host { get; }

        /// <summary>Gets the namespace the mutation belongs to.</summary>
        protected string MutationNamespace { get; }

        /// <summary>
        /// Rewrites one identifier list of the older encoding (single colons between identifiers, a colon or a backslash
        /// inside an identifier escaped by a backslash) so that each identifier escapes its colons and backslashes as this
        /// generation does, the identifiers still joined by single colons.
        /// </summary>
        /// <param name="qualifiedName">The old text.</param>
        /// <returns>The re-encoded text.</returns>
        public static string MutateEncoding(string qualifiedName)
        {
            return qualifiedName == null
                ? null
                : string.Join(":", QualifiedNameMutation.Split(qualifiedName, true).Select(identifier => identifier.Replace("\\", "\\\\").Replace(":", "\\:")));
        }

        /// <summary>
        /// Rewrites the single colons between identifiers to this generation's "::" delimiter (escaped colons stay inside
        /// their identifiers).
        /// </summary>
        /// <param name="qualifiedName">The text.</param>
        /// <returns>The re-delimited text.</returns>
        public static string MutateDelimiter(string qualifiedName)
        {
            return qualifiedName == null ? null : string.Join("::", QualifiedNameMutation.Split(qualifiedName, false));
        }

        /// <inheritdoc />
        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            if (rootElement == null || CheckIfAlreadyPersistedCorrectly(rootElement))
            {
                return false;
            }
            var factory = new ParsedElementFactory(Host);
            var changed = false;
            foreach (var attribute in GetSerializedScalarAttributes(rootElement, factory).ToList())
            {
                var value = MutateOldQualifiedNameToNewQualifiedName(attribute.Value);
                if (value != attribute.Value)
                {
                    attribute.Value = value;
                    changed = true;
                }
            }
            foreach (var attribute in GetSerializedEnumerableAttributes(rootElement, factory).ToList())
            {
                var value = string.Join(
                    EnumerableSerializer<QualifiedName>.Separator.ToString(),
                    attribute.Value.Split(new[] { EnumerableSerializer<QualifiedName>.Separator }, StringSplitOptions.RemoveEmptyEntries).Select(MutateOldQualifiedNameToNewQualifiedName));
                if (value != attribute.Value)
                {
                    attribute.Value = value;
                    changed = true;
                }
            }
            return changed;
        }

        /// <summary>Gets whether the file is already written in the new form (then nothing is rewritten).</summary>
        /// <param name="rootElement">The file's root.</param>
        /// <returns>Whether it is.</returns>
        protected abstract bool CheckIfAlreadyPersistedCorrectly(XElement rootElement);

        /// <summary>Gets the attributes that each hold one value to rewrite.</summary>
        /// <param name="rootElement">The file's root.</param>
        /// <param name="factory">The factory that tells the types of the file's elements.</param>
        /// <returns>The attributes.</returns>
        protected abstract IEnumerable<XAttribute> GetSerializedScalarAttributes(XElement rootElement, ParsedElementFactory factory);

        /// <summary>Gets the attributes that hold lists of values (separated by ';') to rewrite; none by default.</summary>
        /// <param name="rootElement">The file's root.</param>
        /// <param name="factory">The factory that tells the types of the file's elements.</param>
        /// <returns>The attributes.</returns>
        protected virtual IEnumerable<XAttribute> GetSerializedEnumerableAttributes(XElement rootElement, ParsedElementFactory factory)
        {
            return Enumerable.Empty<XAttribute>();
        }

        /// <summary>Rewrites one value; by default its qualified name is re-encoded and re-delimited.</summary>
        /// <param name="oldQualifiedName">The old value.</param>
        /// <returns>The new value.</returns>
        protected virtual string MutateOldQualifiedNameToNewQualifiedName(string oldQualifiedName)
        {
            return MutateDelimiter(MutateEncoding(oldQualifiedName));
        }

        private static Version VersionBefore(Version version)
        {
            return version.Revision > 0 ? new Version(version.Major, version.Minor, version.Build, version.Revision - 1)
                : version.Build > 0 ? new Version(version.Major, version.Minor, version.Build - 1, int.MaxValue)
                : new Version(version.Major, Math.Max(0, version.Minor - 1), int.MaxValue, int.MaxValue);
        }
    }
}
