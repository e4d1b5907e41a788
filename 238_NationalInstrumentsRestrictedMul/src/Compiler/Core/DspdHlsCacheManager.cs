using System.Collections.Concurrent;
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Fpga.Dfir;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.Core
{
	/// <summary>
	/// Holds Latency and Interval results for fpga dfir roots in the script editor.
	/// This is a workaround as the DspdDataflowBuilder and the DspdTimingAnalysisCompileStep
	/// cannot directly communicate otherwise, neither with the other, or with the semantic analyzers.
	/// </summary>
	[Export(typeof(DspdHlsCacheManager))]
	class DspdHlsCacheManager
	{
		/// <summary>
		/// The key uses the name of dfirRoot but the semantic revision of sourceDfirRoot. An edit
		/// to the source therefore misses the cache even if the name is unchanged.
		/// </summary>
		async public Task<IHlsEstimates> FetchOrCreateHlsResultAsync(
			DfirRoot dfirRoot, IDirectives directives, ICompositionHost host,
			IPersistentCache cache, CompileCancellationToken cancellationToken, DfirRoot sourceDfirRoot)
		{
			var documentWithRevisionId = new DspdDocumentKey(dfirRoot.LastNameStringIdentifier, SemanticRevisionIdHelper.GetSemanticRevisionId(sourceDfirRoot), directives);

			IHlsEstimates result;
			if (_resultsCache.TryGetValue(documentWithRevisionId, out result))
			{
				return result;
			}
			result = await HlsCompiler.GetLatencyAsync(dfirRoot, directives, host, cache, cancellationToken);
			// Only results with positive latency and initiation interval are stored. Zero or
			// negative estimates are recomputed on every call.
			if (result.Latency > 0 && result.InitiationInterval > 0)
			{
				// Concurrent callers can both miss and compute. TryAdd keeps the first stored
				// result, and each caller still returns its own.
				_resultsCache.TryAdd(documentWithRevisionId, result);
			}
			return result;
		}

	    private readonly ConcurrentDictionary<DspdDocumentKey, IHlsEstimates> _resultsCache =
	        new ConcurrentDictionary<DspdDocumentKey, IHlsEstimates>();
	}
}
