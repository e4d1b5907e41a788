using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Shell
{
    /// <summary>
    /// Written new: the document types the document manager knows as <see cref="IDocumentTypeInfo"/> (read from the
    /// metadata of the exported document and file types), and the file type of a document type.
    /// </summary>
    public static class DocumentTypeInfoExtensions
    {
        /// <summary>
        /// Gets the document types the document manager knows that <paramref name="predicate"/> accepts, by importance.
        /// </summary>
        /// <param name="documentManager">The document manager.</param>
        /// <param name="predicate">Which types to give; null gives all.</param>
        /// <returns>The document types.</returns>
        public static IEnumerable<IDocumentTypeInfo> GetDocumentTypeInfos(this IDocumentManager documentManager, Func<IDocumentTypeInfo, bool> predicate)
        {
            var manager = documentManager as DocumentManager;
            var exports = manager?.DocumentTypes ?? Enumerable.Empty<Lazy<object, IDictionary<string, object>>>();
            return exports
                .Select(export => (IDocumentTypeInfo)new ExportedDocumentTypeInfo(export.Metadata, manager.Host))
                .Where(info => !info.ModelDefinitionType.IsEmpty())
                .Where(info => predicate == null || predicate(info))
                .OrderByDescending(info => info.RelativeImportance)
                .ToList();
        }

        /// <summary>
        /// Gets the document type of an envoy's kind (the type whose model definition type is the envoy's), or null.
        /// </summary>
        /// <param name="documentManager">The document manager.</param>
        /// <param name="envoy">The envoy.</param>
        /// <returns>The document type, or null.</returns>
        public static IDocumentTypeInfo GetDocumentTypeInfo(this IDocumentManager documentManager, Envoy envoy)
        {
            return documentManager.GetDocumentTypeInfos(info => info.ModelDefinitionType == envoy.ModelDefinitionType).FirstOrDefault();
        }

        /// <summary>
        /// Gets the document type whose model definition type is the one given, or null (295's shared-library check).
        /// </summary>
        /// <param name="documentManager">The document manager.</param>
        /// <param name="modelDefinitionType">The model definition type.</param>
        /// <returns>The document type, or null.</returns>
        public static IDocumentTypeInfo GetDocumentTypeInfo(this IDocumentManager documentManager, BindingKeyword modelDefinitionType)
        {
            return documentManager.GetDocumentTypeInfos(info => info.ModelDefinitionType == modelDefinitionType).FirstOrDefault();
        }

        /// <summary>
        /// Gets the icon of the document type whose model definition type is the one given: its small image, or its large one
        /// for <see cref="DocumentTypeIconKind.LargeIcon"/>; <see cref="PlatformImage.NullImage"/> when no type has it (212's
        /// compare file selection).
        /// </summary>
        /// <param name="documentManager">The document manager.</param>
        /// <param name="modelDefinitionType">The model definition type.</param>
        /// <param name="kind">Which icon.</param>
        /// <returns>The icon.</returns>
        public static PlatformImage GetIconForDocumentType(this IDocumentManager documentManager, BindingKeyword modelDefinitionType, DocumentTypeIconKind kind)
        {
            var info = documentManager.GetDocumentTypeInfo(modelDefinitionType);
            var image = kind == DocumentTypeIconKind.LargeIcon ? info?.LargeImage : info?.SmallImage;
            return image == null ? PlatformImage.NullImage : new PlatformImage(image);
        }

        /// <summary>
        /// Gets the file type a document type makes its files with, and its information.
        /// </summary>
        /// <param name="documentTypeInfo">The document type.</param>
        /// <param name="host">The composition host.</param>
        /// <returns>The file type, or null when no file type has the document type's model definition type.</returns>
        public static Lazy<IFileType, IFileTypeInfo> GetFileTypeAndInfo(this IDocumentTypeInfo documentTypeInfo, ICompositionHost host)
        {
            var fileTypeManager = host?.GetSharedExportedValue<IFileTypeManager>();
            return fileTypeManager == null || documentTypeInfo == null ? null : fileTypeManager.GetFileTypeAndInfo(documentTypeInfo.ModelDefinitionType);
        }

        /// <summary>
        /// Gets the unique identifier of the command that makes a new document of the type.
        /// </summary>
        /// <param name="documentTypeInfo">The document type.</param>
        /// <returns>The identifier.</returns>
        public static string GenerateDocumentUniqueId(this IDocumentTypeInfo documentTypeInfo)
        {
            return "NewDocument:" + documentTypeInfo.ModelDefinitionType;
        }

        /// <summary>
        /// A document type read from the metadata of its export.
        /// </summary>
        private sealed class ExportedDocumentTypeInfo : IDocumentTypeInfo
        {
            private readonly IDictionary<string, object> _metadata;
            private readonly ICompositionHost _host;

            public ExportedDocumentTypeInfo(IDictionary<string, object> metadata, ICompositionHost host)
            {
                _metadata = metadata ?? new Dictionary<string, object>();
                _host = host;
            }

            public string Name => Get<string>(nameof(Name), null);

            public BindingKeyword ModelDefinitionType
            {
                get
                {
                    var value = Get<string>(nameof(ModelDefinitionType), null);
                    return string.IsNullOrEmpty(value) ? BindingKeyword.Empty : (BindingKeyword)value;
                }
            }

            public double RelativeImportance => Get(nameof(RelativeImportance), 0.1);

            public bool UserCreatable => Get(nameof(UserCreatable), true);

            public bool CanEditInProject => Get(nameof(CanEditInProject), true);

            public ImageSource SmallImage => Get<ImageSource>(nameof(SmallImage), null);

            public ImageSource LargeImage => Get<ImageSource>(nameof(LargeImage), null);

            public string PaletteImageResourcePath => Get<string>(nameof(PaletteImageResourcePath), null);

            public string CreateNewLargeImageResourcePath => Get<string>(nameof(CreateNewLargeImageResourcePath), null);

            public string CreateNewSmallImageResourcePath => Get<string>(nameof(CreateNewSmallImageResourcePath), null);

            public QueryResult<T> QueryService<T>() where T : class
            {
                // The file type's information is the service a document type gives.
                var fileTypeInfo = this.GetFileTypeAndInfo(_host)?.Metadata as T;
                return new QueryResult<T>(fileTypeInfo != null ? new object[] { fileTypeInfo } : new object[0]);
            }

            private T Get<T>(string key, T defaultValue)
            {
                return _metadata.TryGetValue(key, out var value) && value is T typed ? typed : defaultValue;
            }
        }
    }
}
