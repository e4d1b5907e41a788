/*
 * Clears obsolete content stored beside the package references definition in project files.
 * MutateForward finds the first definition through
 * MutatePackageReferenceStoragePaths.GetPackageReferencesDefinition. It then deletes every
 * descendant element of that definition's parent except the definition element itself. Only
 * forward mutation is supported.
 */
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// This Mutation removes the obsolete content stored beside the PackageReferencesDefinition
    /// under the project node.
    /// </summary>
    internal class MutatePackageReferencesUnderProject : IXmlMutation
    {
        private static readonly Version _version = VersionExtensions.Parse("4.4.0d2");
        private static readonly DateTime _date = new DateTime(2016, 2, 2);

        /// <inheritdoc />
        public MutationAttributes Attributes => MutationAttributes.Mutate;
        public DateTime DateAdded => _date;
        public Version Version => _version;

        /// <inheritdoc />
        public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;

            if (!MutationHelpers.IsProjectFile(rootElement))
            {
                return false;
            }

            var packageReferencesDefinition = MutatePackageReferenceStoragePaths.GetPackageReferencesDefinition(rootElement);
            if (packageReferencesDefinition == null)
            {
                return false;
            }

            var namedElementRef = packageReferencesDefinition.Parent;
            // Remove on a sequence copies the sequence before detaching anything, so the lazy
            // Descendants query is not disturbed. A definition without a parent leaves the tree
            // unchanged.
            namedElementRef?.Descendants()
                .Where(desc => desc != packageReferencesDefinition)
                .Remove();

            // Reports a change whenever a definition exists, even if nothing was removed.
            return true;
        }

        /// <inheritdoc />
        public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            throw new NotImplementedException();
        }
    }
}
