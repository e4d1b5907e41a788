/*
 * Renames the package source-file references in a project file so that each Name is built from the
 * parts of its parsed StoragePath. The method finds the first package references definition and
 * walks only the direct SourceFileReference children of that definition's parent. Each StoragePath
 * that parses has its company, product, feature, qualifier and version joined with hyphens and
 * given the ".niaddon" suffix. The result is stored in its encoded qualified-name form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PackageManagement;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    internal class PackageSourceFileReferenceNameIsVersionFixMutation : IXmlMutation
    {
        /// <summary>
        /// These values are returned unchanged by the Version and DateAdded properties below.
        /// </summary>
        private static readonly Version _version = VersionExtensions.Parse("4.8.0d3");
        private static readonly DateTime _date = new DateTime(2016, 9, 6);

        /// <inheritdoc />
        public MutationAttributes Attributes
        {
            get
            {
                return MutationAttributes.IsGenerated;
            }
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

            // Unlike most mutations here, this one applies only to project files.
            if (!rootElement.IsProjectFile())
            {
                return false;
            }

            var modified = false;
            XName sourceFileReferenceName = XName.Get("SourceFileReference", NationalInstruments.SourceModel.PlatformFrameworkNamespace.NamespaceName);
            var packageReferencesDefinition = XName.Get("PackageReferencesDefinition", GComponentSchema.ModelNamespace);

            var packageDefinitionElement = rootElement.Descendants(packageReferencesDefinition).FirstOrDefault();

            // The collection is the parent of the first PackageReferencesDefinition. If there is
            // none, the method returns false.
            var collection = packageDefinitionElement?.Parent;
            if (collection != null)
            {
                foreach (var packageReference in collection.Elements(sourceFileReferenceName))
                {
                    AbstractedPackageReference packageRef;
                    // References whose StoragePath does not parse keep their current Name.
                    if (AbstractedPackageReference.TryParse(packageReference.Attribute("StoragePath").Value, out packageRef))
                    {
                        // FormattableString.Invariant formats the interpolated parts with the
                        // invariant culture, so the name does not depend on the machine's locale.
                        var newName = new QualifiedName(FormattableString.Invariant($"{packageRef.Company}-{packageRef.Product}-{packageRef.Feature}-{packageRef.Qualifier}-{packageRef.Version}.niaddon"));
                        packageReference.SetAttributeValue("Name", newName.ToEncodedString());
                        modified = true;
                    }
                }
            }

            return modified;
        }

        /// <inheritdoc />
        public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            throw new NotImplementedException();
        }
    }
}
