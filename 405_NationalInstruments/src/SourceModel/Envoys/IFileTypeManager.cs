using NationalInstruments.Core;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Finds the file types of the application.
    /// </summary>
    public interface IFileTypeManager
    {
        /// <summary>
        /// Gets the file type of a model definition type.
        /// </summary>
        /// <param name="modelDefinitionType">The model definition type.</param>
        /// <returns>The file type, or null.</returns>
        IFileType GetFileType(BindingKeyword modelDefinitionType);

        /// <summary>
        /// Gets the model definition type of the items kept in a file.
        /// </summary>
        /// <param name="filePath">The file's path.</param>
        /// <returns>The model definition type, or an empty keyword.</returns>
        BindingKeyword GetModelDefinitionTypeForFile(string filePath);

        /// <summary>
        /// Gets the file type information of a model definition type.
        /// </summary>
        /// <param name="modelDefinitionType">The model definition type.</param>
        /// <returns>The file type information, or null.</returns>
        IFileTypeInfo GetFileTypeInfo(BindingKeyword modelDefinitionType);

        /// <summary>
        /// Gets the file type information of an envoy: that of its model definition type.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>The file type information, or null.</returns>
        IFileTypeInfo GetFileTypeInfo(Envoy envoy);
    }
}
