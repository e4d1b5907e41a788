using System;
using System.ComponentModel.Composition;

// Written new: the export metadata of a document type that says inside which kind of model (a type definition, for
// 309's AllowAsTypeMemberAttribute) files of the type may be created; the file type manager reads it back as
// IFileTypeInfo.CreationAllowedForModelDefinitionTypes. And the marker that keeps a document type out of a project's
// own items (351's VI, 235's web VI, 260's JavaScript library and 309's type definition document types carry it).
namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Names a model definition type inside which files of the exported document type may be created.
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public abstract class CreationAllowedForModelDefinitionTypeAttribute : Attribute
    {
        /// <summary>Initializes a new instance of the <see cref="CreationAllowedForModelDefinitionTypeAttribute"/> class.</summary>
        /// <param name="modelDefinitionType">The model definition type inside which files may be created.</param>
        /// <param name="creationRule">The name of the rule that creates them there, or null for the type's own rule.</param>
        protected CreationAllowedForModelDefinitionTypeAttribute(string modelDefinitionType, string creationRule)
        {
            CreationAllowedForModelDefinitionTypes = modelDefinitionType;
            CreationRule = creationRule;
        }

        /// <summary>Gets the model definition type (the metadata the file type manager collects, one per attribute).</summary>
        public string CreationAllowedForModelDefinitionTypes { get; }

        /// <summary>Gets the name of the creation rule, or null.</summary>
        public string CreationRule { get; }
    }

    /// <summary>
    /// Marks an exported document type whose files are not items of a project of their own.
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class DisallowAsProjectMemberAttribute : Attribute
    {
        /// <summary>Gets that files of the type are not project members (the export's metadata).</summary>
        public bool DisallowAsProjectMember => true;
    }
}
