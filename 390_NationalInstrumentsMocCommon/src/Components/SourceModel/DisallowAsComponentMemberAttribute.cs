using System;
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel.Envoys;


namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Attribute used to disallow template file for function definition
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class DisallowAsComponentMemberAttribute : CreationDisallowedForModelDefinitionTypeAttribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DisallowAsComponentMemberAttribute"/> class.
        /// </summary>
        public DisallowAsComponentMemberAttribute()
            : base("ComponentDefinition", null)
        {
            // Do Nothing
        }
    }
}
