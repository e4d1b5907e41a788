using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis;

namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
	/// <summary>
	/// Provides methods that perform the static routines of analysis
	/// which are normally performed at compile time.
	/// </summary>
	internal class ModelValidity
	{
		/// <summary>
		/// Performs full validity analysis: checking consistency, and then, deadlock, 
		/// for all configuration of the graph.
		/// </summary>
		/// <param name="analysisGraph">The analysis graph which contains the 
		/// configurations.</param>
		/// <param name="considerBufferDepths">Whether the deadlock detection process
		/// is also accounting for buffer depths to detec deadlock.</param>
		/// <param name="implementationOptions">The implementation options.</param>
		/// <returns>The result of the validity analysis.</returns>
		public static IModelValidityResult<IAnalysisVertex, IAnalysisEdge> ForAllConfigurations(
			IAnalysisGraph analysisGraph, bool considerBufferDepths, ImplementationOptions implementationOptions,
			AnalysisOptions analysisOptions)
		{
			IModelValidityResult<IAnalysisVertex, IAnalysisEdge> consistencyResult =
				ModelConsistency.ForAllConfigurations(
					analysisGraph, implementationOptions, analysisOptions);
			// Deadlock detection runs only on a consistent graph. An inconsistent result keeps
			// IsDeadlockFree true, as set by the consistency check, and ValidityStatus still
			// reports Inconsistent.
			if (consistencyResult.IsConsistent)
			{
				// The consistency result is passed in, so deadlock detection can start from its
				// repetition vectors and credits.
				consistencyResult = DeadlockDetection.ForAllConfigurations(
					analysisGraph, considerBufferDepths, consistencyResult,
					implementationOptions, analysisOptions);
			}
			return consistencyResult;
		}

		/// <summary>
		/// Runs the consistency check and, if the graph is consistent, deadlock detection.
		/// </summary>
		public static IModelValidityResult<TActor, TChannel> Check<TActor, TChannel>(
			IAnalysisTupleMutable<TActor, TChannel> analysisTuple, AnalysisOptions analysisOptions,
			bool considerBufferDepths)
		{
			IModelValidityResult<IAnalysisVertex, IAnalysisEdge> result1 =
				ForAllConfigurations(analysisTuple.AnalysisGraph, considerBufferDepths,
					analysisTuple.ImplementationOptions, analysisOptions);
			// The tuple stores the vertex and edge result, and the caller gets the converted
			// result.
			analysisTuple.UpdateValidityResult(result1);
			return result1.ConvertResult(analysisTuple.ActorMap,
				analysisTuple.ChannelMap);
		}
	}
}
