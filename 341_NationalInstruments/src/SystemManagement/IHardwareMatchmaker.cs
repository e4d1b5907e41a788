using System;
using System.Collections.Generic;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// The matches between discovered hardware and a system diagram's content (written new: MatchedHardwareCache
    /// implements it; its callers query matches both ways, ask for ambiguous matches and follow the changes).
    /// </summary>
    public interface IHardwareMatchmaker
    {
        /// <summary>Gets the discovered content matching the diagram content, or null, and how it matches.</summary>
        T GetMatchingDiscoveryContent<T>(T diagramContent, out HardwareMatchType matchType)
            where T : class, ISystemModelContent;

        /// <summary>Gets the diagram contents that match the discovered content in any of the given states.</summary>
        IEnumerable<T> GetMatchingSystemDiagramContents<T>(T discoveryContent, HardwareMatchStates matchStates)
            where T : class, ISystemModelContent;

        /// <summary>Gets whether more than one discovered content matches the diagram content.</summary>
        bool IsDiagramContentMatchAmbiguous(ISystemModelContent diagramContent);

        /// <summary>Raised when matches were made or broken.</summary>
        event EventHandler<MatchesChangedEventArgs> MatchesChanged;
    }
}
