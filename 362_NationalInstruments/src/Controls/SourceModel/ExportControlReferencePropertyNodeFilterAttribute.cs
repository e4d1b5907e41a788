using System;
using System.ComponentModel.Composition;
using NationalInstruments.Dfir;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Export attribute for <see cref="IPropertyNodeFilter"/>.
    /// </summary>
    [MetadataAttribute]
    [AttributeUsageAttribute(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ExportControlReferencePropertyNodeFilterAttribute : ExportAttribute, IControlReferencePropertyNodeFilterMetadata
    {
        /// <summary>
        /// Constructs a <see cref="ExportControlReferencePropertyNodeFilterAttribute"/> with the required data.
        /// </summary>
        /// <param name="supportedProxyType">The proxy <see cref="Type"/> supported by this export.</param>
        /// <param name="uniqueIdentifier">A unique identifier for this export to avoid accidental resolution clashes.</param>
        public ExportControlReferencePropertyNodeFilterAttribute(Type supportedProxyType, string uniqueIdentifier)
            : base(typeof(IPropertyNodeFilter))
        {
            // Filters are later matched by this full name against a proxy type and its base types,
            // so a rename of the proxy type changes which filter applies.
            SupportedProxyTypeName = supportedProxyType.FullName;
            UniqueIdentifier = uniqueIdentifier;
        }

        /// <summary>
        /// Constructs a <see cref="ExportControlReferencePropertyNodeFilterAttribute"/>.
        /// </summary>
        /// <param name="supportedProxyType">The proxy <see cref="Type"/> supported by this export.</param>
        public ExportControlReferencePropertyNodeFilterAttribute(Type supportedProxyType)
            : this(supportedProxyType, string.Empty){ }

        /// <inheritdoc />
        public string SupportedProxyTypeName { get; }

        /// <inheritdoc />
        public string UniqueIdentifier { get; }
    }
}
