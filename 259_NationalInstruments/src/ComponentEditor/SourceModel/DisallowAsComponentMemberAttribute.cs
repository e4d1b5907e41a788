using System;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Denotes that a document file type with this attribute cannot be added to the members of a LabVIEW component, e.g. projects or distributions.
    /// </summary>
    [System.ComponentModel.Composition.MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class DisallowAsComponentMemberAttribute : NationalInstruments.SourceModel.Envoys.CreationDisallowedForModelDefinitionTypeAttribute
    {
        /// <summary>
        /// Creates a DisallowAsComponentMemberAttribute instance
        /// </summary>
        public DisallowAsComponentMemberAttribute() : base("ComponentDefinition", null) { }
    }
}
