/*
 * Runs deadlock detection after a consistency check and merges its outcome into the validity
 * result. The generic class works on an analysis tuple: it passes the tuple's graph and stored
 * validity result to the non-generic class, writes the new result back to the tuple, then converts
 * it to actor and channel types. The non-generic class hands the repetitions vectors and fixed
 * credit amounts to DeadlockDetector.AllHierarchies and expands the edges it returns into the
 * reported cycle.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis;

namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    internal class DeadlockDetection<TActor, TChannel>
    {
        public static IModelValidityResult<TActor, TChannel> Check(
            IAnalysisTupleMutable<TActor, TChannel> tuple,
            bool considerBufferDepths,
            AnalysisOptions analysisOptions)
        {
            IModelValidityResult<IAnalysisVertex, IAnalysisEdge> partialValidityResult =
                DeadlockDetection.ForAllConfigurations(
                    tuple.AnalysisGraph,
                    considerBufferDepths,
                    tuple.ValidityResult,
                    tuple.ImplementationOptions,
                    analysisOptions);

            // The tuple keeps the vertex- and edge-keyed result; only the returned value is
            // rekeyed through the actor and channel maps.
            tuple.UpdateValidityResult(partialValidityResult);
            return partialValidityResult.ConvertResult(tuple.ActorMap, tuple.ChannelMap);
        }
    }

    internal class DeadlockDetection
    {
        public static IModelValidityResult<IAnalysisVertex, IAnalysisEdge> ForAllConfigurations(
            IAnalysisGraph analysisGraph,
            bool considerBufferDepths,
            IModelValidityResult<IAnalysisVertex, IAnalysisEdge> consistencyResult,
            ImplementationOptions implementationOptions,
            AnalysisOptions analysisOptions)
        {
            // The input is returned as is when inconsistent, so callers get the consistency
            // failure with no deadlock information added.
            if (consistencyResult.IsConsistent == false)
            {
                // If the graph is not consistent, deadlock detection is skipped.
                return consistencyResult;
            }

            // Despite its name, this holds the per-edge FixedCreditAmounts; the repetitions
            // vectors for all configurations come from the next line.
            IDictionary<IAnalysisEdge, int> repetitions = consistencyResult.FixedCreditAmounts;
            IList<IDictionary<IAnalysisVertex, int>> allRepetionsVectors = consistencyResult.RepetitionsVectors;

            Tuple<bool, ICollection<IAnalysisEdge>> result = DeadlockDetector.AllHierarchies(analysisGraph, considerBufferDepths, allRepetionsVectors, repetitions, implementationOptions, analysisOptions);
            bool isDeadlockFree = result.Item1;
            ISet<IAnalysisEdge> cycle = DeadlockDetectionHelpers.ExpandDeadlockCycle(analysisGraph, result.Item2);

            return ModelValidityResult.Create(
                consistencyResult,
                isDeadlockFree,
                cycle);
        }

        /// <summary>
        /// Same flow as ForAllConfigurations but for one configuration index, with a single
        /// repetitions vector and no AnalysisOptions.
        /// </summary>
        public static IModelValidityResult<IAnalysisVertex, IAnalysisEdge> ForSingleConfiguration(
            IAnalysisGraph analysisGraph,
            int configurationIndex,
            bool considerBufferDepths,
            IModelValidityResult<IAnalysisVertex, IAnalysisEdge> consistencyResult,
            ImplementationOptions implementationOptions)
        {
            if (consistencyResult.IsConsistent == false)
            {
                // If the graph is not consistent, deadlock detection is skipped.
                return consistencyResult;
            }

            IDictionary<IAnalysisEdge, int> minimumCreditAmounts = consistencyResult.FixedCreditAmounts;
            IList<IDictionary<IAnalysisVertex, int>> repetitionsVectors = consistencyResult.RepetitionsVectors;

            // Falls back to the first vector when there are too few, so with one vector stored
            // every index uses it; an empty list would throw.
            IDictionary<IAnalysisVertex, int> repetitionsVector = repetitionsVectors.Count > configurationIndex
                ? repetitionsVectors[configurationIndex]
                : repetitionsVectors[0];
            Tuple<bool, ICollection<IAnalysisEdge>> result = DeadlockDetector.AllHierarchies(analysisGraph, configurationIndex, considerBufferDepths, repetitionsVector, minimumCreditAmounts, implementationOptions);
            bool isDeadlockFree = result.Item1;
            ISet<IAnalysisEdge> cycle = DeadlockDetectionHelpers.ExpandDeadlockCycle(analysisGraph, result.Item2);

            return ModelValidityResult.Create(
                consistencyResult,
                isDeadlockFree,
                cycle);
        }
    }
}
