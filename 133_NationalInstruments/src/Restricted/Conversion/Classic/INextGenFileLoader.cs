using NationalInstruments.Conversion.Classic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using System.Threading.Tasks;

namespace NationalInstruments.Restricted.Conversion.Classic
{
    /// <summary>
    /// Loads definitions represented in LabVIEW Next format.
    /// </summary>
    internal interface INextGenFileLoader
    {
        /// <summary>
        /// Initializes this loader.
        /// </summary>
        Task InitializeAsync();

        /// <summary>
        /// Adds a package reference to be used when resolving subsequent definitions.
        /// </summary>
        /// <param name="packageReference">A package reference using the package reference syntax (type/source-resource@version).</param>
        Task AddPackageReferenceAsync(string packageReference);

        /// <summary>
        /// Load a definition represented in LabVIEW Next format using its fully qualified name.
        /// </summary>
        /// <param name="qualifiedName">Qualified name of the definition to load.</param>
        Task<Definition> LoadDefinitionAsync(QualifiedName qualifiedName);

        /// <summary>
        /// Load a definition represented in LabVIEW Next format using its source resource's absolute path.
        /// </summary>
        /// <param name="absolutePath">The source resource's absolute path.</param>
        /// <returns>The loaded definition.</returns>
        Task<Definition> LoadDefinitionAsync(AbsolutePath absolutePath);

        /// <summary>
        /// Closes this loader.
        /// </summary>
        Task CloseAsync();
    }
}
