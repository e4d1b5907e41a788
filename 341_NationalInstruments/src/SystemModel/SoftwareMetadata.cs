using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Represents the metadata for unknown software.
    /// </summary>
    public sealed class SoftwareMetadata
    {
        /// <summary>
        /// Gets the SoftwareMetadata object contained in the specified content's metadata dictionary.
        /// </summary>
        /// <param name="metadata">
        /// The metadata dictionary from which to retrieve the SoftwareMetadata object.
        /// </param>
        /// <returns>
        /// The SoftwareMetadata for the specified content if available; otherwise, null.
        /// </returns>
        public static SoftwareMetadata GetFrom(IMetadataDictionary metadata)
        {
            // A null dictionary yields null instead of throwing, the same as a dictionary that
            // lacks a required key.
            if (metadata == null)
            {
                return null;
            }

            BindingKeyword modelDefinitionType;
            // The local name, qualified name and AlwaysCreateProcess flag are all required; if any
            // is absent the result is null, never a partly filled object.
            if (!TryGetModelDefinitionType(metadata, out modelDefinitionType))
            {
                return null;
            }

            string qualifiedNameString;
            if (!metadata.TryGetValue(SoftwareMetadataKeys.QualifiedNameString, out qualifiedNameString))
            {
                return null;
            }

            bool alwaysCreateProcess;
            // A missing flag counts as absent metadata rather than false, so items without it get
            // no SoftwareMetadata at all.
            if (!metadata.TryGetValue(SoftwareMetadataKeys.AlwaysCreateProcess, out alwaysCreateProcess))
            {
                return null;
            }

            return new SoftwareMetadata(
                modelDefinitionType,
                qualifiedNameString,
                alwaysCreateProcess);
        }

        /// <summary>
        /// Gets the <see cref="BindingKeyword"/> to the platform file.
        /// </summary>
        public BindingKeyword ModelDefinitionType { get; }

        /// <summary>
        /// Gets the qualified name of the software item.
        /// </summary>
        public string QualifiedNameString { get; }

        /// <summary>
        /// Gets a value indicating whether the item should always generate a process or
        /// value based on if it is deployed.
        /// </summary>
        public bool AlwaysCreateProcess { get; }

        /// <summary>
        /// Private so that instances come only from GetFrom, after every required key has been
        /// checked.
        /// </summary>
        private SoftwareMetadata(
            BindingKeyword modelDefinitionType,
            string qualifiedNameString,
            bool alwaysCreateProcess)
        {
            ModelDefinitionType = modelDefinitionType;
            QualifiedNameString = qualifiedNameString;
            AlwaysCreateProcess = alwaysCreateProcess;
        }

        private static bool TryGetModelDefinitionType(IMetadataDictionary metadata, out BindingKeyword modelDefinitionType)
        {
            string localName;
            if (!metadata.TryGetValue(SoftwareMetadataKeys.ModelDefinitionTypeLocalName, out localName))
            {
                modelDefinitionType = null;
                return false;
            }

            string namespaceName;
            // Only the namespace is optional; when it is missing it falls back to the empty
            // namespace and the lookup still succeeds.
            if (!metadata.TryGetValue(SoftwareMetadataKeys.ModelDefinitionTypeNamespaceName, out namespaceName))
            {
                namespaceName = string.Empty;
            }

            modelDefinitionType = new BindingKeyword(localName, namespaceName);
            return true;
        }
    }

    /// <summary>
    /// These key names must match between SoftwareMetadataBuilder, which writes them, and GetFrom,
    /// which reads them; renaming one side breaks the round trip.
    /// </summary>
    internal static class SoftwareMetadataKeys
    {
        public static readonly System.Xml.Linq.XName ModelDefinitionTypeLocalName = System.Xml.Linq.XName.Get("SoftwareMetadata.ModelDefinitionTypeLocalName", SystemModelNamespaceSchema.XmlNamespaceString);
        public static readonly System.Xml.Linq.XName ModelDefinitionTypeNamespaceName = System.Xml.Linq.XName.Get("SoftwareMetadata.ModelDefinitionTypeNamespaceName", SystemModelNamespaceSchema.XmlNamespaceString);
        public static readonly System.Xml.Linq.XName QualifiedNameString = System.Xml.Linq.XName.Get("SoftwareMetadata.QualifiedNameString", SystemModelNamespaceSchema.XmlNamespaceString);
        public static readonly System.Xml.Linq.XName AlwaysCreateProcess = System.Xml.Linq.XName.Get("SoftwareMetadata.AlwaysCreateProcess", SystemModelNamespaceSchema.XmlNamespaceString);
    }
}
