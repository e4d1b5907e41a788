using System;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Finds a file type together with its information.
    /// </summary>
    /// <remarks>Written new (declared in no part): 259, 390, 212, 233, 341 and 351 call these on the file type manager.</remarks>
    public static class FileTypeManagerExtensions
    {
        /// <summary>
        /// Gets the file type of a model definition type with its information; the file type is made when first read.
        /// </summary>
        /// <param name="fileTypeManager">The file type manager.</param>
        /// <param name="modelDefinitionType">The model definition type.</param>
        /// <returns>The file type and its information, or null if no file type keeps that model definition type.</returns>
        public static Lazy<IFileType, IFileTypeInfo> GetFileTypeAndInfo(this IFileTypeManager fileTypeManager, BindingKeyword modelDefinitionType)
        {
            IFileTypeInfo info = fileTypeManager.GetFileTypeInfo(modelDefinitionType);
            return info == null ? null : new Lazy<IFileType, IFileTypeInfo>(() => fileTypeManager.GetFileType(modelDefinitionType), info);
        }

        /// <summary>
        /// Gets the information of the file type of the files with an extension (259's component editor asks so).
        /// </summary>
        /// <param name="fileTypeManager">The file type manager.</param>
        /// <param name="fileExtension">The extension, with or without its leading dot.</param>
        /// <returns>The information, or null if no file type keeps files of that extension.</returns>
        public static IFileTypeInfo GetFileTypeInfoForExtension(this IFileTypeManager fileTypeManager, string fileExtension)
        {
            return fileTypeManager.GetFileTypeAndInfoForExtension(fileExtension)?.Metadata;
        }

        /// <summary>
        /// Gets the file type of the files with an extension, with its information.
        /// </summary>
        /// <param name="fileTypeManager">The file type manager.</param>
        /// <param name="fileExtension">The extension, with or without its leading dot.</param>
        /// <returns>The file type and its information, or null if no file type keeps files of that extension.</returns>
        public static Lazy<IFileType, IFileTypeInfo> GetFileTypeAndInfoForExtension(this IFileTypeManager fileTypeManager, string fileExtension)
        {
            if (string.IsNullOrEmpty(fileExtension))
            {
                return null;
            }
            string fileName = fileExtension.StartsWith(".", StringComparison.Ordinal) ? "file" + fileExtension : "file." + fileExtension;
            BindingKeyword modelDefinitionType = fileTypeManager.GetModelDefinitionTypeForFile(fileName);
            return modelDefinitionType.IsEmpty() ? null : fileTypeManager.GetFileTypeAndInfo(modelDefinitionType);
        }
    }
}
