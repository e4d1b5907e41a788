using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel.Envoys
{
    // Written new (declared in no part): the file-type manager that IFileTypeManager's callers get from the host. The
    // document and file types are exported under the ExportDocumentAndFileTypeKey contract with their Name,
    // ModelDefinitionType and FileExtension metadata (206's cache holds them so), and the file types of ExportFileType under
    // the IFileType contract with the same metadata; the manager finds them by these.

    /// <summary>
    /// What a file type is: its name, the model definition type of the items it keeps and its file extension.
    /// </summary>
    public interface IFileTypeInfo
    {
        /// <summary>Gets the file type's name.</summary>
        string Name { get; }

        /// <summary>Gets the model definition type of the items kept in such files.</summary>
        BindingKeyword ModelDefinitionType { get; }

        /// <summary>Gets the file extension, with its dot.</summary>
        string FileExtension { get; }

        /// <summary>Gets the display name of the file extension (the FileExtensionName metadata of its export), empty when none is named.</summary>
        string FileExtensionName { get; }

        /// <summary>Gets the model definition types of the items whose members such files may be made as (the
        /// CreationAllowedForModelDefinitionTypes metadata: a type definition's members), empty when none is named.</summary>
        IEnumerable<BindingKeyword> CreationAllowedForModelDefinitionTypes { get; }

        /// <summary>Gets the name a new file of the type is given (the DefaultFileName metadata of its export), empty when
        /// none is named.</summary>
        string DefaultFileName { get; }

        /// <summary>Gets the weight of the file type among the others (the RelativeImportance metadata of its export), 0
        /// when none is named.</summary>
        double RelativeImportance { get; }
    }

    /// <summary>
    /// The file types of the application, from the exported document and file types.
    /// </summary>
    [Export(typeof(IFileTypeManager))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class FileTypeManager : IFileTypeManager
    {
        /// <summary>The contract the document and file types are exported under.</summary>
        public const string ExportDocumentAndFileTypeKey = "NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey";

        private readonly List<Lazy<object, IDictionary<string, object>>> _fileTypes;

        /// <summary>Initializes a new instance of the <see cref="FileTypeManager"/> class.</summary>
        /// <param name="fileTypes">The exported document and file types with their metadata.</param>
        /// <param name="exportedFileTypes">The file types exported on their own (ExportFileType), with their metadata.</param>
        [ImportingConstructor]
        public FileTypeManager(
            [ImportMany(ExportDocumentAndFileTypeKey)] IEnumerable<Lazy<object, IDictionary<string, object>>> fileTypes,
            [ImportMany(typeof(IFileType))] IEnumerable<Lazy<IFileType, IDictionary<string, object>>> exportedFileTypes = null)
        {
            _fileTypes = fileTypes
                .Concat((exportedFileTypes ?? Enumerable.Empty<Lazy<IFileType, IDictionary<string, object>>>())
                    .Select(export => new Lazy<object, IDictionary<string, object>>(() => export.Value, export.Metadata)))
                .ToList();
        }

        /// <inheritdoc />
        public IFileType GetFileType(BindingKeyword modelDefinitionType)
        {
            return Find(modelDefinitionType)?.Value as IFileType;
        }

        /// <inheritdoc />
        public BindingKeyword GetModelDefinitionTypeForFile(string filePath)
        {
            var extension = filePath.GetFileNameExtension();
            var export = _fileTypes.FirstOrDefault(e => string.Equals(Metadata(e, "FileExtension"), extension, StringComparison.OrdinalIgnoreCase));
            return export == null ? BindingKeyword.Empty : (BindingKeyword)Metadata(export, "ModelDefinitionType");
        }

        /// <inheritdoc />
        public IFileTypeInfo GetFileTypeInfo(BindingKeyword modelDefinitionType)
        {
            var export = Find(modelDefinitionType);
            return export == null ? null : new FileTypeInfo(Metadata(export, "Name"), modelDefinitionType, Metadata(export, "FileExtension"))
            {
                CreationAllowedForModelDefinitionTypes = MetadataList(export, "CreationAllowedForModelDefinitionTypes").Select(type => (BindingKeyword)type).ToList(),
                CreationDisallowedForModelDefinitionTypes = MetadataList(export, "CreationDisallowedForModelDefinitionTypes").Select(type => (BindingKeyword)type).ToList(),
                DefaultFileName = Metadata(export, "DefaultFileName"),
                FileExtensionName = Metadata(export, "FileExtensionName"),
                RelativeImportance = export.Metadata.TryGetValue("RelativeImportance", out var importance) && importance is double weight ? weight : 0
            };
        }

        /// <inheritdoc />
        public IFileTypeInfo GetFileTypeInfo(Envoy envoy)
        {
            return envoy == null ? null : GetFileTypeInfo(envoy.ModelDefinitionType);
        }

        private Lazy<object, IDictionary<string, object>> Find(BindingKeyword modelDefinitionType)
        {
            return modelDefinitionType.IsEmpty()
                ? null
                : _fileTypes.FirstOrDefault(e => (BindingKeyword)Metadata(e, "ModelDefinitionType") == modelDefinitionType);
        }

        private static string Metadata(Lazy<object, IDictionary<string, object>> export, string key)
        {
            object value;
            return export.Metadata.TryGetValue(key, out value) ? value?.ToString() ?? string.Empty : string.Empty;
        }

        private static IEnumerable<string> MetadataList(Lazy<object, IDictionary<string, object>> export, string key)
        {
            object value;
            if (!export.Metadata.TryGetValue(key, out value) || value == null)
            {
                return Enumerable.Empty<string>();
            }
            return value is string single ? new[] { single } : (value as System.Collections.IEnumerable)?.Cast<object>().Select(item => item?.ToString()) ?? Enumerable.Empty<string>();
        }

        private sealed class FileTypeInfo : IFileTypeInfo, ICreateFileTypeInfo
        {
            public FileTypeInfo(string name, BindingKeyword modelDefinitionType, string fileExtension)
            {
                Name = name;
                ModelDefinitionType = modelDefinitionType;
                FileExtension = fileExtension;
            }

            public string Name { get; }

            public BindingKeyword ModelDefinitionType { get; }

            public string FileExtension { get; }

            public IEnumerable<BindingKeyword> CreationAllowedForModelDefinitionTypes { get; set; } = Enumerable.Empty<BindingKeyword>();

            public IEnumerable<BindingKeyword> CreationDisallowedForModelDefinitionTypes { get; set; } = Enumerable.Empty<BindingKeyword>();

            public string DefaultFileName { get; set; } = string.Empty;

            public string FileExtensionName { get; set; } = string.Empty;

            public double RelativeImportance { get; set; }
        }
    }
}
