using NationalInstruments.SourceModel.Envoys;
using System;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Declares a custom implementation of TypeDefinition member type the ability to express that it is 
    /// capable of being created by definedIn relationships with a TypeDefinition.
    /// </summary>
    /// <remarks>
    /// Members declared with this attribute will refer to an <see cref="ICreationRule"/> associated
    /// with the <see cref="TypeDefinition"/> element type.
    /// </remarks>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class AllowAsTypeMemberAttribute : CreationAllowedForModelDefinitionTypeAttribute
    {
        /// <summary>
        /// Construct a <see cref="AllowAsTypeMemberAttribute"/> instance.
        /// </summary>
        public AllowAsTypeMemberAttribute() : base("NationalInstruments.MocCommon.Modeling.TypeDefinition", null)
        {

        }
    }
}
