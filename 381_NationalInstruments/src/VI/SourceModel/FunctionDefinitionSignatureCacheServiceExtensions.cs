using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.VI.SourceModel
{
	/// <summary>
	/// Useful extension methods for <see cref="Envoy"/>s.
	/// </summary>
	/// <seealso cref="NationalInstruments.SourceModel.Envoys.Envoy" />
	public static class FunctionDefinitionSignatureCacheServiceExtensions
	{
		/// <summary>
		/// Gets the <see cref="FunctionDefinitionSignatureCacheService"/> for the specified <paramref name="envoy"/>.
		/// </summary>
		/// <param name="envoy">The envoy containing the service.</param>
		/// <returns><see cref="FunctionDefinitionSignatureCacheService"/> for the <paramref name="envoy"/></returns>
		public static FunctionDefinitionSignatureCacheService GetFunctionDefinitionSignatureCacheService(this Envoy envoy)
		{
			// Returns null when the envoy has no such service; with several, only the first is
			// returned.
			return envoy.GetBasicCacheServices().OfType<FunctionDefinitionSignatureCacheService>().FirstOrDefault();
		}
	}
}
