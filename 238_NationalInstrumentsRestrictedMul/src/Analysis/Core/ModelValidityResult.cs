/*
 * Builds ModelValidityResult<TActor, TChannel> values for each stage of validity analysis.
 * ModelConsistencyResult.Create makes the result of the consistency stage. The ModelValidityResult
 * overloads either fill in the parts a caller lacks with new empty collections, or copy a
 * consistency result and add the deadlock outcome to it.
 */
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis;
using System.Collections.Generic;

namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
	internal static class ModelConsistencyResult
	{
		public static ModelValidityResult<TActor, TChannel> Create<TActor, TChannel>(
			bool isConsistent, IList<IDictionary<TActor, int>> repetitionsVectors,
			IList<TChannel> inconsistentExample, IDictionary<TChannel, int> fixedCreditAmounts)
		{
			// Passing true for isDeadlockFree keeps IsEmpty false. ValidityStatus then reports
			// Valid when the graph is consistent and Inconsistent otherwise.
			return new ModelValidityResult<TActor, TChannel>(
				isConsistent, true, repetitionsVectors, new HashSet<TChannel>(),
				inconsistentExample, fixedCreditAmounts);
		}
	}

	internal static class ModelValidityResult
	{
		public static ModelValidityResult<TActor, TChannel> Create<TActor, TChannel>(
			bool isConsistent,
			bool isDeadlockFree,
			IDictionary<TActor, int> repetitionsVector,
			IDictionary<TChannel, int> fixedCreditAmounts)
		{
			// The single repetitions vector becomes a one-element list, so RepetitionsVectors[0]
			// holds it.
			var repetitionsVectors = new[] { repetitionsVector };
			var deadlockCycle = new HashSet<TChannel>();
			var inconsistentExample = new List<TChannel>();
			return new ModelValidityResult<TActor, TChannel>(isConsistent, isDeadlockFree,
				repetitionsVectors, deadlockCycle, inconsistentExample, fixedCreditAmounts);
		}

		public static ModelValidityResult<TActor, TChannel> Create<TActor, TChannel>(
			bool isConsistent,
			bool isDeadlockFree,
			IList<IDictionary<TActor, int>> repetitionsVectors,
			ISet<TChannel> deadlockCycle,
			IList<TChannel> inconsistentExample,
			IDictionary<TChannel, int> fixedCreditAmounts)
		{
			return new ModelValidityResult<TActor, TChannel>(isConsistent, isDeadlockFree,
				repetitionsVectors, deadlockCycle, inconsistentExample, fixedCreditAmounts);
		}

		public static ModelValidityResult<TActor, TChannel> Create<TActor, TChannel>(
			IModelValidityResult<TActor, TChannel> consistencyResult,
			bool isDeadlockFree, ISet<TChannel> deadlockCycle)
		{
			// The consistency flag, repetitions vectors, inconsistent example and fixed credits
			// are taken unchanged from consistencyResult. Only the deadlock flag and cycle are
			// new.
			return new ModelValidityResult<TActor, TChannel>(
				consistencyResult.IsConsistent, isDeadlockFree,
				consistencyResult.RepetitionsVectors, deadlockCycle,
				consistencyResult.InconsistentExample,
				consistencyResult.FixedCreditAmounts);
		}
	}
}
