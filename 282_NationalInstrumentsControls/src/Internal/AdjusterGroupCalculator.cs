/*
 * Groups integer indices by the scales they use. Each added index joins every existing group whose
 * scale set overlaps its own scales, and those groups are then merged into one. As a result,
 * indices linked by any chain of shared scales end up in the same group. The list of groups
 * persists across calls, so GetGroupInformation reports the grouping produced by every Add so far.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls.Internal
{
    internal sealed class AdjusterGroupCalculator
    {
        private sealed class AdjusterGroup
        {
            private readonly HashSet<int> _indices = new HashSet<int>();
            private readonly HashSet<IScale> _scales = new HashSet<IScale>();

            public void Add(int index, IEnumerable<IScale> scales)
            {
                _indices.Add(index);
                // Scales from all indices in the group build up here, so a later index can match
                // on a scale that any earlier member used.
                _scales.UnionWith(scales);
            }

            public ICollection<int> Indices => _indices;

            public bool IsUsingAnyMapper(IEnumerable<IScale> scales)
            {
                // An empty scales argument never overlaps, so an index with no scales always
                // starts its own group.
                return _scales.Overlaps(scales);
            }

            public void MergeWith(AdjusterGroup other)
            {
                _indices.UnionWith(other._indices);
                _scales.UnionWith(other._scales);
            }
        }

        private readonly List<AdjusterGroup> _adjusterGroups = new List<AdjusterGroup>();
        
        public void Add(int index, ICollection<IScale> scales)
        {
            var matches = new List<AdjusterGroup>();
            foreach (var adjusterGroup in _adjusterGroups)
            {
                if (adjusterGroup.IsUsingAnyMapper(scales))
                {
                    matches.Add(adjusterGroup);
                }
            }

            // No group shares a scale with this index, so it starts a new group.
            if (matches.Count == 0)
            {
                var newAdjusterGroup = new AdjusterGroup();
                newAdjusterGroup.Add(index, scales);
                _adjusterGroups.Add(newAdjusterGroup);
            }
            else
            {
                // The first match takes the index and absorbs every other match. For example,
                // index 0 with {A} and index 1 with {B} form two groups; index 2 with {A,B}
                // matches both, and the result is one group {0,1,2}.
                var winningMatch = matches[0];
                winningMatch.Add(index, scales);

                // Stops at i > 0 so the winner is never merged into itself or removed.
                for (int i = matches.Count - 1; i > 0; i--)
                {
                    var loser = matches[i];
                    winningMatch.MergeWith(loser);
                    _adjusterGroups.Remove(loser);
                }
            }
        }

        public IEnumerable<ICollection<int>> GetGroupInformation()
        {
            return _adjusterGroups.Select(ag => ag.Indices);
        }
    }
}
