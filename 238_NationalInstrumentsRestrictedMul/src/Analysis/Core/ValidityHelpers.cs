/*
 * Translates a result keyed by analysis vertices and edges into the caller's actor and channel
 * types. Each part goes through its own ConvertResult overload with actorMap or channelMap, and
 * the two flags are copied as they are.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis;

namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
	internal static class ValidityHelpers
	{
		public static IModelValidityResult<TActor, TChannel> ConvertResult<TActor, TChannel>(
			this IModelValidityResult<IAnalysisVertex, IAnalysisEdge> result1,
			IActorMap<TActor> actorMap, IChannelMap<TChannel> channelMap)
		{
			bool isConsistent = result1.IsConsistent;
			bool isDeadlockFree = result1.IsDeadlockFree;
			// Each configuration's vector is converted on its own and the list keeps its order, so
			// index i still means configuration i.
			IList<IDictionary<TActor, int>> repetitionsVector =
				result1.RepetitionsVectors.Select(
					r => r.ConvertResult(actorMap)).ToList();
			IList<TChannel> inconsistentExample =
				result1.InconsistentExample.ConvertResult(channelMap);
			ISet<TChannel> deadlockCycle =
				result1.DeadlockCycle.ConvertResult(channelMap);
			IDictionary<TChannel, int> fixedCreditAmounts =
				result1.FixedCreditAmounts.ConvertResult(channelMap);
			ModelValidityResult<TActor, TChannel> modelValidityResult =
				ModelValidityResult.Create(isConsistent, isDeadlockFree,
					repetitionsVector, deadlockCycle, inconsistentExample,
					fixedCreditAmounts);
			return modelValidityResult;
		}
	}
}
