/*
 * MEF export attribute that registers a class as an IConnectionProviderForInsert and carries the
 * model definition type and namespace as export metadata. The parameterless form leaves both
 * empty, which the extension below treats as supporting every model definition type.
 */
using System;
using System.ComponentModel.Composition;

namespace NationalInstruments.SourceModel
{
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExportConnectionProviderForInsertAttribute : ExportAttribute, IConnectionProviderForInsertMetadata
    {
        public string SupportedModelDefinitionType { get; }
        public string NamespaceName { get; }

        public ExportConnectionProviderForInsertAttribute(string supportedModelDefinitionType, string namespaceName)
            : base(typeof(IConnectionProviderForInsert))
        {
            SupportedModelDefinitionType = supportedModelDefinitionType;
            NamespaceName = namespaceName;
        }
        
        public ExportConnectionProviderForInsertAttribute()
            : this(string.Empty, string.Empty)
        {
        }
    }
    public static class ConnectionProviderForInsertMetadataExtensions
    {
        public static bool SupportsAllModelDefinitionTypes(this Lazy<IConnectionProviderForInsert, IConnectionProviderForInsertMetadata> provider)
        {
            // True for a null or empty type name, so such providers skip the per-envoy keyword
            // match.
            return string.IsNullOrEmpty(provider.Metadata.SupportedModelDefinitionType);
        }
    }
}
