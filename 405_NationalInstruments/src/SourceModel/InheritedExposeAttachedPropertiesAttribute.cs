using System;
using System.ComponentModel.Composition;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// <see cref="ExposeAttachedPropertiesAttribute"/> for a base class: the attached properties it exposes (under the
    /// same binding keyword) are exported by each part that derives from it. Written new (declared in no part) from its
    /// callers in 259 and 390, over 364's <see cref="InheritedExposeExportedPropertySymbolsAttribute"/>.
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    [Foundation.Preserve(AllMembers = true)]
    public sealed class InheritedExposeAttachedPropertiesAttribute : InheritedExposeExportedPropertySymbolsAttribute
    {
        /// <summary>Initializes a new instance of the <see cref="InheritedExposeAttachedPropertiesAttribute"/> class.</summary>
        /// <param name="declaringType">The type that declares the properties.</param>
        /// <param name="xmlNamespace">The XML namespace of the properties.</param>
        /// <param name="identifiers">The identifiers the properties are attached for.</param>
        public InheritedExposeAttachedPropertiesAttribute(Type declaringType, string xmlNamespace, params string[] identifiers)
            : base(declaringType, typeof(ExposeAttachedPropertiesAttribute).FullName + "," + xmlNamespace + "," + string.Join(",", identifiers))
        {
        }
    }
}
