using System;
using System.Collections.Generic;
using System.Linq;

using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Specifies how the diagram and discovery system model SystemDiagram&lt;-&gt;DiscoveryContent matches have changed.
    /// </summary>
    [Obsolete("2017-08-10: The MatchesChanged event is obsolete. Use an IModelObserver on the definition instead.", false)]
    public class MatchesChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Exact matches that changed.
        /// </summary>
        public IReadOnlyList<MatchChange> ExactMatchesChanged { get; }

        /// <summary>
        /// Partial matches that changed.
        /// </summary>
        public IReadOnlyList<MatchChange> PartialMatchesChanged { get; }

        /// <summary>
        /// The change source.
        /// </summary>
        public MatchChangeSource Source { get; }
        
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="changedExactMatches">The changed exact matches.</param>
        /// <param name="changedPartialMatches">The changed partial matches.</param>
        /// <param name="source">The change source.</param>
        public MatchesChangedEventArgs(IEnumerable<MatchChange> changedExactMatches, IEnumerable<MatchChange> changedPartialMatches, MatchChangeSource source)
        {           
            // The inputs are copied into lists, so later changes to the source sequences do not
            // affect the event. Null arguments throw here.
            ExactMatchesChanged = changedExactMatches.ToList();
            PartialMatchesChanged = changedPartialMatches.ToList();
            Source = source;
        }
    }

    /// <summary>
    /// Contains properties to describe how a match has changed.
    /// </summary>
    [Obsolete("2017-08-10: The MatchesChanged event is obsolete. Use an IModelObserver on the definition instead.", false)]
    public class MatchChange
    {
        /// <summary>
        /// Creates a new instance of the <see cref="MatchChange"/> class.
        /// </summary>
        /// <param name="discoveryContent">Discovery content.</param>
        /// <param name="diagramContent">System diagram content.</param>
        /// <param name="changeType">Match change type.</param>
        public MatchChange(ISystemModelContent discoveryContent, ISystemModelContent diagramContent, MatchChangeType changeType)
        {
            // Both contents are stored without null checks. Depending on the change type, one side
            // may legitimately be absent.
            DiscoveryContent = discoveryContent;
            SystemDiagramContent = diagramContent;
            ChangeType = changeType;
        }

        /// <summary>
        /// Discovery content.
        /// </summary>
        public ISystemModelContent DiscoveryContent { get; }

        /// <summary>
        /// System diagram content.
        /// </summary>
        public ISystemModelContent SystemDiagramContent { get; }

        /// <summary>
        /// Type of change.
        /// </summary>
        public MatchChangeType ChangeType { get; }
    }
}
