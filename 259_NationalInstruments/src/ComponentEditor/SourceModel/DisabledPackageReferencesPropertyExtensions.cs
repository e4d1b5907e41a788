using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// The attached properties are exposed and persisted under the component definition XML
    /// namespace.
    /// </summary>
    [ExposeAttachedProperties(typeof(DisabledPackageReferencesProperty), ComponentDefinition.XmlNamespace)]
    public class DisabledPackageReferencesProperty
    {
        /// <summary>
        /// This is the persisted element name. Changing it changes what is read from and written to
        /// saved projects.
        /// </summary>
        public const string DisabledPackageReferencesPropertyName = "DisabledPackageReferences";

        /// <summary>
        /// Defines the <see cref="PropertySymbol"/> which stores the disabled package
        /// references for the Project.
        /// </summary>
        public static readonly PropertySymbol DisabledPackageReferencesPropertySymbol =
            Element.ExposeNotificationOnlyEnlistedAttachedProperty(
                XName.Get(DisabledPackageReferencesPropertyName, ComponentDefinition.XmlNamespace),
                PropertySerializers.StringEnumerableSerializer, Enumerable.Empty<string>(), typeof(IEnumerable<string>));
    }

    public static class DisabledPackageReferencesPropertyExtensions
    {
        /// <summary>
        /// Gets the enumerable of package references that are disabled for the given project
        /// </summary>
        public static IEnumerable<string> GetDisabledPackageReferences(this Project project)
        {
            // The symbol's default is an empty sequence, which is what is returned when nothing
            // has been stored.
            return (IEnumerable<string>)project.GetPropertyValue(DisabledPackageReferencesProperty.DisabledPackageReferencesPropertySymbol);
        }

        /// <summary>
        /// Adds the package path to the set of disabled package references in the given project.
        /// </summary>
        public static void AddDisabledPackageReference(this Project project, string packagePath)
        {
            if (!string.IsNullOrEmpty(packagePath))
            {
                // Paths are lower-cased with the current culture, so "C:\Pkgs\A" and "c:\pkgs\a"
                // are one entry. Remove lower-cases the same way so it can find the entry.
                packagePath = packagePath.ToLower(CultureInfo.CurrentCulture);
                // Work on a copy and write the property back only when the set actually changes.
                // Null or empty paths are ignored.
                var disabledPackageReferences = project.GetDisabledPackageReferences().ToHashSet();
                if (!disabledPackageReferences.Contains(packagePath))
                {
                    disabledPackageReferences.Add(packagePath);
                    project.SetPropertyValue(DisabledPackageReferencesProperty.DisabledPackageReferencesPropertySymbol, disabledPackageReferences);
                }
            }
        }

        /// <summary>
        /// Removes the package path from the set of disabled package references in the given project.
        /// </summary>
        public static void RemoveDisabledPackageReference(this Project project, string packagePath)
        {
            if (!string.IsNullOrEmpty(packagePath))
            {
                packagePath = packagePath.ToLower(CultureInfo.CurrentCulture);
                var disabledPackageReferences = project.GetDisabledPackageReferences().ToHashSet();
                // Remove returns false when the path is absent, and then nothing is written.
                if (disabledPackageReferences.Remove(packagePath))
                {
                    project.SetPropertyValue(DisabledPackageReferencesProperty.DisabledPackageReferencesPropertySymbol,
                        disabledPackageReferences);
                }
            }
        }
    }
}
