using NationalInstruments.DataTypes;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Finds the asset provider for a type.
    /// </summary>
    public interface ITypeAssetFinder
    {
        /// <summary>
        /// Gets the asset provider for the type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The asset provider.</returns>
        ITypeAssetProvider GetTypeAssetProviderForType(ValriTor type);
    }
}
