/*
 * Scores pairs of single input wires that connect to matched wireables at the same terminal. For
 * each source wireable whose matched target is also a wireable, it compares every source
 * connection with every target connection. Where the owner terminals share a hotspot and both
 * connected contents are single input wires, it adds 1000 to that wire pair.
 */
using System.Collections.Generic;

using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Comparison.Matching
{
    /// <summary>
    /// Match step that will add the "large score match" between two single input wires if their corresponding input terminals are matched.
    /// </summary>
    public class MatchWiresByInputMatchesStep : GenericMatchStep
    {
        private const int InputWireableMatchScore = 1000;

        public MatchWiresByInputMatchesStep(IDictionary<Content, ContentWrapper> contentWrappersSource, IDictionary<Content, ContentWrapper> contentWrappersTarget, IMatchInfoManager matchInfoManager)
            : base(contentWrappersSource, contentWrappersTarget, matchInfoManager) { }

        public MatchWiresByInputMatchesStep(IDictionary<Content, ContentWrapper> contentWrappersSource, IDictionary<Content, ContentWrapper> contentWrappersTarget, IMatchInfoManager matchInfoManager, IEnumerable<AdjustMatchResult> adjustMatchResult)
            : base(contentWrappersSource, contentWrappersTarget, matchInfoManager, adjustMatchResult) { }

        ///<inheritdoc/>
        public override void MatchStep()
        {
            // A null skipScoring lets every WireableWrapper through. Sources with no match, or
            // matched to something that is not a wireable, are skipped by the type pattern below.
            foreach (WireableWrapper sourceWireable in ContentWrappersSource.GetSpecificWrappers<WireableWrapper>(null))
            {
                var matchedTarget = MatchInfoManager.MatchResult.FindMatchedTarget(sourceWireable);
                if (matchedTarget is WireableWrapper targetWireable)
                {
                    foreach (ConnectionInfo sourceInfo in sourceWireable.ImmediateConnectionInfoList)
                    {
                        foreach (ConnectionInfo targetInfo in targetWireable.ImmediateConnectionInfoList)
                        {
                            // The double negation means the two owner terminals have the same
                            // hotspot.
                            if (!(targetInfo.OwnerTerminal.Hotspot != sourceInfo.OwnerTerminal.Hotspot))
                            {
                                // The as casts turn neighbors that are not wires into null, and
                                // the next check filters those out. The indexer still needs each
                                // connected content to be a key of its dictionary.
                                WireWrapper sourceWire = ContentWrappersSource[sourceInfo.ConnectedContent] as WireWrapper;
                                WireWrapper targetWire = ContentWrappersTarget[targetInfo.ConnectedContent] as WireWrapper;
                                if (sourceWire != null && targetWire != null && sourceWire.IsSingleInputWire && targetWire.IsSingleInputWire)
                                {
                                    MatchInfoManager.UpdateMatchScoreList(sourceWire, targetWire, InputWireableMatchScore);
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
