using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using System;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Represents a builder for metadata for software resources.
    /// </summary>
    [Obsolete("2016-08-04: SoftwareMetadataBuilder is obsolete.  The metadata should be exported using WithSoftwareMetadataAttribute.")]
    public class SoftwareMetadataBuilder : CatalogMetadataBuilder
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SoftwareMetadataBuilder"/> class.
        /// </summary>
        /// <param name="modelDefinitionType">The <see cref="BindingKeyword"/> of the platform file used for this item. This is used for code generation.</param>
        /// <param name="kind">The kind for the software item.</param>
        /// <param name="qualifiedName">The qualified name of the item.</param>
        /// <param name="isSourceFileReference">A value indicating whether the qualified name is a relative path to the .lvsmod file.</param>
        /// <param name="accessModifier">A value indicating what type of catalog item this is.</param>
        public SoftwareMetadataBuilder(BindingKeyword modelDefinitionType, KindName kind, string qualifiedName, bool isSourceFileReference, CatalogAccessModifier accessModifier)
            : this(modelDefinitionType, kind, qualifiedName, isSourceFileReference, accessModifier, false)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SoftwareMetadataBuilder"/> class.
        /// </summary>
        /// <param name="modelDefinitionType">The <see cref="BindingKeyword"/> of the platform file used for this item. This is used for code generation.</param>
        /// <param name="kind">The kind for the software item.</param>
        /// <param name="qualifiedName">The qualified name of the item.</param>
        /// <param name="isSourceFileReference">A value indicating whether the qualified name is a relative path to the .lvsmod file.</param>
        /// <param name="accessModifier">A value indicating what type of catalog item this is.</param>
        /// <param name="alwaysCreateProcess">A value indicating whether the process should always be created or its value will depend on whether it is deployed.</param>
        public SoftwareMetadataBuilder(BindingKeyword modelDefinitionType, KindName kind, string qualifiedName, bool isSourceFileReference, CatalogAccessModifier accessModifier, bool alwaysCreateProcess)
            : base(kind, accessModifier)
        {
            // The BindingKeyword is stored as two separate strings; TryGetModelDefinitionType
            // joins them back into a keyword when the metadata is read.
            AddMetadataValue(SoftwareMetadataKeys.ModelDefinitionTypeLocalName, modelDefinitionType.LocalName);
            AddMetadataValue(SoftwareMetadataKeys.ModelDefinitionTypeNamespaceName, modelDefinitionType.NamespaceName);
            AddMetadataValue(SoftwareMetadataKeys.QualifiedNameString, qualifiedName);
            // Always written, even when false, because GetFrom returns null if this key is absent.
            AddMetadataValue(SoftwareMetadataKeys.AlwaysCreateProcess, alwaysCreateProcess);
        }
    }
}
