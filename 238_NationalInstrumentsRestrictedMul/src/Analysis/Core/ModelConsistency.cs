using System.Collections.Generic;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis;

namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
	/// <summary>
	/// Provides methods that perform the static routines of analysis
	/// which are normally performed at compile time.
	/// </summary>
	internal class ModelConsistency
	{
		/// <summary>
		/// Checks the consistency of the analysis graph in each of its
		/// configurations and computes the fixed credits of its channels.
		/// </summary>
		/// <param name="analysisGraph">
		/// The analysis graph which contains the configurations.
		/// </param>
		/// <param name="implementationOptions">The implementation options.</param>
		/// <returns>The result of the consistency analysis.</returns>
		public static IModelValidityResult<IAnalysisVertex, IAnalysisEdge>
			ForAllConfigurations(IAnalysisGraph analysisGraph, ImplementationOptions implementationOptions, AnalysisOptions analysisOptions)
		{
			// Result is inconsistent as soon as any configuration is inconsistent.
			int configurationCount = analysisGraph.ConfigurationCount;
			IList<IDictionary<IAnalysisVertex, int>> repetitionsVector =
				ConsistencyHelpers.EmptyRepetitionsVectors(configurationCount);
			bool isAlwaysConsistent = true;
			IList<IAnalysisEdge> inconsistentExample = new IAnalysisEdge[0];
			for (int i = 0; i < configurationCount; i++)
			{
				ConsistencyResult<int> currentResult =
					ComputeRepetitionsVector.Concrete(analysisGraph, i);
				// If one of the results is inconsistent, the whole result will be inconsistent.
				isAlwaysConsistent = isAlwaysConsistent && currentResult.IsConsistent;
				repetitionsVector[i] = currentResult.RepetitionsVector;
				// Set the inconsistent example if none has been set so far.
				inconsistentExample =
					inconsistentExample.Count == 0
						? currentResult.InconsistentExample
						: inconsistentExample;
				// The whole graph is inconsistent. No need to go over the rest of the
				// configurations.
				if (!isAlwaysConsistent)
				{
					// Later configurations are not analysed, so their entries keep what
					// EmptyRepetitionsVectors produced.
					break;
				}
			}
			// Fixed credits are computed whether or not the graph is consistent.
			IDictionary<IAnalysisEdge, int> fixedCredits =
				BufferSizingHelpers.ComputeFixedCredits(
					analysisGraph, implementationOptions);
			// Deadlock is not checked here. The result marks the graph deadlock-free with an empty
			// deadlock cycle.
			return ModelConsistencyResult.Create(
				isAlwaysConsistent, repetitionsVector, inconsistentExample, fixedCredits);
		}

		/// <summary>
		/// Runs the consistency check only, with no deadlock detection.
		/// </summary>
		public static IModelValidityResult<TActor, TChannel> Check<TActor, TChannel>(
			IAnalysisTupleMutable<TActor, TChannel> analysisTuple, AnalysisOptions analysisOptions)
		{
			IModelValidityResult<IAnalysisVertex, IAnalysisEdge> result1 =
				ForAllConfigurations(analysisTuple.AnalysisGraph,
					analysisTuple.ImplementationOptions, analysisOptions);
			// The tuple is updated with the vertex and edge result before it is converted to actor
			// and channel types.
			analysisTuple.UpdateValidityResult(result1);
			return result1.ConvertResult(analysisTuple.ActorMap, analysisTuple.ChannelMap);
		}
	}
}
