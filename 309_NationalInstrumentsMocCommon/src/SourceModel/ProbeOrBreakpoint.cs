/*
 * Works out the index of a probe or breakpoint on an envoy. It gathers the flags that the probe
 * and breakpoint managers report for that envoy. If one of them matches the caller's predicate,
 * its existing index is returned; otherwise the result is the lowest positive index not yet used.
 * The two public overloads differ only in the envoy and predicate they pass.
 */
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Linq;

namespace NationalInstruments.MocCommon.SourceModel
{
    internal static class ProbeOrBreakpoint
    {
        /// <summary>
        /// Get Diagram Flag index for the input diagram flag envoy and connectable Id
        /// </summary>
        /// <param name="diagramFlagEnvoy">Probe element envoy</param>
        /// <param name="connectableId">connactable id</param>
        /// <returns>diagram flag index</returns>
        public static int GetDiagramFlagIndex(Envoy diagramFlagEnvoy, ContentId connectableId)
        {
            return GetDiagramFlagIndexCore(diagramFlagEnvoy, p => p.Envoy == diagramFlagEnvoy && p.ConnectableId == connectableId);
        }

        /// <summary>
        /// Get Diagram Flag index for the input diagram flag element
        /// </summary>
        /// <param name="diagramFlagElement">Probe element</param>
        /// <returns>diagram flag index</returns>
        public static int GetDiagramFlagIndex(Element diagramFlagElement)
        {
            // A null or non-alive element yields 0, a value the search below never returns because
            // it starts at 1.
            if (diagramFlagElement == null || diagramFlagElement.State != ElementState.Alive)
                return 0;

            return GetDiagramFlagIndexCore(Envoy.GetEnvoy(diagramFlagElement), p => p.Element == diagramFlagElement);
        }

        private static int GetDiagramFlagIndexCore(Envoy diagramFlagEnvoy, Func<DiagramFlag, bool> matchDiagramFlagPredicate)
        {
            // If there is no manager, that kind of flag is treated as absent rather than failing.
            var probesInEnvoy = ProbeManager.GetProbeManager(diagramFlagEnvoy)?.GetProbesForEnvoy(diagramFlagEnvoy).Cast<DiagramFlag>() ?? Enumerable.Empty<DiagramFlag>();
            var breakpointsInEnvoy = BreakpointManager.GetBreakpointManager(diagramFlagEnvoy)?.GetBreakpointsForEnvoy(diagramFlagEnvoy).Cast<DiagramFlag>() ?? Enumerable.Empty<DiagramFlag>();
            // Union drops equal flags, so a flag reported by both managers counts only once.
            var diagramFlagsInEnvoy = probesInEnvoy.Union(breakpointsInEnvoy);
            var matchedDiagramFlag = diagramFlagsInEnvoy.FirstOrDefault(matchDiagramFlagPredicate);
            if (matchedDiagramFlag != null)
                return matchedDiagramFlag.Index;


            // Walks the used indices in ascending order and stops at the first gap. For example,
            // used {1,2,4} gives 3, {2,3} gives 1, {1,2} gives 3, and none gives 1.
            var index = 1;
            foreach (var usedIndex in diagramFlagsInEnvoy.Select(i => i.Index).Distinct().OrderBy(i => i))
            {
                if (usedIndex != index)
                    break;
                index++;
            }

            return index;
        }
    }
}
