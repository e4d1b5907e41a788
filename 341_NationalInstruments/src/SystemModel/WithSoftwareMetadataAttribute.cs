using System;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Export attribute that specifies metadata for import purposes on an implementation of <see cref="NationalInstruments.SystemModel.Software"/>.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class WithSoftwareMetadataAttribute : BaseExportMetadataAttribute
    {
        /// <summary>
        /// Construct a new <see cref="WithSoftwareMetadataAttribute"></see> to be attached to a type representing a SystemDesigner Software item.
        /// </summary>
        /// <param name="modelDefinitionTypeLocalName">The kind name of the model definition type with which this process will be associated.</param>
        /// <param name="qualifiedName">The fully qualified catalog registration key.</param>
        /// <param name="alwaysCreateProcess">If true the system will always create a process for this artifact.</param>
        public WithSoftwareMetadataAttribute(string modelDefinitionTypeLocalName, string qualifiedName, bool alwaysCreateProcess)
        {
            // No namespace name is recorded here, unlike the four-argument overload.
            this.AddMetadataValue(SoftwareMetadataKeys.ModelDefinitionTypeLocalName, modelDefinitionTypeLocalName);
            this.AddMetadataValue(SoftwareMetadataKeys.QualifiedNameString, qualifiedName);
            this.AddMetadataValue(SoftwareMetadataKeys.AlwaysCreateProcess, alwaysCreateProcess);
        }

        /// <summary>
        /// Construct a new <see cref="WithSoftwareMetadataAttribute"></see> to be attached to a type representing a SystemDesigner Software item.
        /// </summary>
        /// <param name="modelDefinitionTypeLocalName">The kind name of the model definition type with which this process will be associated.</param>
        /// <param name="modelDefinitionTypeNamespaceName">The namespace of the model definition type with which this process will be associated.</param>
        /// <param name="qualifiedName">The fully qualified catalog registration key.</param>
        /// <param name="alwaysCreateProcess">If true the system will always create a process for this artifact.</param>
        public WithSoftwareMetadataAttribute(string modelDefinitionTypeLocalName, string modelDefinitionTypeNamespaceName, string qualifiedName, bool alwaysCreateProcess)
        {
            // The namespace name is recorded in addition to the local name, alongside the
            // qualified name and the always-create flag.
            this.AddMetadataValue(SoftwareMetadataKeys.ModelDefinitionTypeLocalName, modelDefinitionTypeLocalName);
            this.AddMetadataValue(SoftwareMetadataKeys.ModelDefinitionTypeNamespaceName, modelDefinitionTypeNamespaceName);
            this.AddMetadataValue(SoftwareMetadataKeys.QualifiedNameString, qualifiedName);
            this.AddMetadataValue(SoftwareMetadataKeys.AlwaysCreateProcess, alwaysCreateProcess);
        }
    }
}
