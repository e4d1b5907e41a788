using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// Extensions to help with conversion of the type envoys
    /// </summary>
    public static class TypeEnvoyExtensions
    {
        /// <summary>
        /// Gets the initialized type signature for a type envoy.
        /// The element is queried for the appropriate cache service then initialized.
        /// </summary>
        /// <param name="envoy">The envoy to query the type signature from.</param> 
        /// <returns> The represented type of the type envoy.</returns>
        public static async Task<ValriTor> GetInitializedTypeSignatureAsync(this Envoy envoy)
        {
            // Unset is returned when the envoy is null, has no cache service, or fails to
            // initialize.
            var originalType = ValriTor.Unset;
            // The null-conditional operator makes a null envoy yield a null service instead of
            // throwing.
            var cacheService = envoy?.QueryService<IMethodCallTarget>().OfType<TypeDefinitionCacheService>().FirstOrDefault();

            if (cacheService != null)
            {
                // The signature is read only after successful initialization; before that it may
                // not be valid.
                if (await cacheService.TryInitializeAsync())
                    originalType = cacheService.Signature;
            }

            return originalType;
        }
    }
}
