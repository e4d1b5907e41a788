using System;
using System.ComponentModel.Composition;

// Written new (declared in no part of this generation): the export metadata a document or file type carries to say under
// which model definitions (e.g. a component) a file of its type may not be created; the MEF caches record it as
// CreationDisallowedForModelDefinitionTypes, one entry per attribute.
namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Denotes that a file of the exported type may not be created under a model definition type.
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class CreationDisallowedForModelDefinitionTypeAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CreationDisallowedForModelDefinitionTypeAttribute"/> class.
        /// </summary>
        /// <param name="modelDefinitionType">The model definition type the file may not be created under.</param>
        /// <param name="disallowedReason">Why, as shown to the user; null when no reason is given.</param>
        public CreationDisallowedForModelDefinitionTypeAttribute(string modelDefinitionType, string disallowedReason)
        {
            CreationDisallowedForModelDefinitionTypes = modelDefinitionType;
            CreationDisallowedReason = disallowedReason;
        }

        /// <summary>Gets the model definition type the file may not be created under.</summary>
        public string CreationDisallowedForModelDefinitionTypes { get; }

        /// <summary>Gets why, or null.</summary>
        public string CreationDisallowedReason { get; }
    }
}
