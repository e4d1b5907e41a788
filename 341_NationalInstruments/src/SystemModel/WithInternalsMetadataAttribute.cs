using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Export attribute that specifies metadata for import purposes on an implementation.
    /// Using this class enables the export to be used on all clients (desktop, embedded, and web).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class WithInternalsMetadataAttribute : BaseExportMetadataAttribute
    {
        public WithInternalsMetadataAttribute(Type internalsProcessKind)
        {
            // A type that is not a ProcessKind records an error message instead of metadata and
            // stops there.
            if (!typeof(ProcessKind).IsAssignableFrom(internalsProcessKind))
            {
                AddErrorMessage(LocalizedStrings.InternalsProcessKindNotDerivedFromProcessKindErrorMessage);
                return;
            }

            var exportKindAttribute = internalsProcessKind.GetCustomAttribute<ExportKindAttribute>();
            // The kind must carry an ExportKindAttribute with a non-empty fully qualified name,
            // because that name is what gets stored as the internals kind.
            if (exportKindAttribute == null || string.IsNullOrEmpty(exportKindAttribute.FullyQualifiedKindName))
            {
                AddErrorMessage(LocalizedStrings.InternalsProcessKindMissingExportAttributeErrorMessage);
                return;
            }

            this.AddMetadataValue<string>(InternalsMetadataKeys.InternalsKind, exportKindAttribute.FullyQualifiedKindName);
        }
    }
}
