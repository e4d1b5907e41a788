using System;
using System.ComponentModel.Composition;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Exports the attached property symbols that a class declares for the elements of an XML namespace, under the
    /// binding keyword "NationalInstruments.SourceModel.ExposeAttachedPropertiesAttribute,{namespace},{identifiers}"
    /// (written new from its callers and the metadata of this assembly's MEF cache).
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    [Foundation.Preserve(AllMembers = true)]
    public sealed class ExposeAttachedPropertiesAttribute : ExposeExportedPropertySymbolsAttribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExposeAttachedPropertiesAttribute"/> class.
        /// </summary>
        /// <param name="declaringType">The type that declares the attached property symbols.</param>
        /// <param name="xmlNamespace">The XML namespace of the elements the properties attach to.</param>
        /// <param name="identifiers">The identifiers that narrow the elements, if any.</param>
        public ExposeAttachedPropertiesAttribute(Type declaringType, string xmlNamespace, params string[] identifiers)
            : base(declaringType, typeof(ExposeAttachedPropertiesAttribute).FullName + "," + xmlNamespace + "," + string.Join(",", identifiers))
        {
        }
    }
}
