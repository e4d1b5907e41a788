using System.Collections.Generic;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// An ITag that contains information about the drag operations that occurred in the scope
    /// of a transaction.
    /// </summary>
    internal sealed class PlaceDiscoveredContentsTag : ITag
    {
        /// <summary>
        /// Excluded from undo and redo; it only carries information within a single transaction.
        /// </summary>
        public bool ParticipatesInUndoRedo
        {
            get { return false; }
        }
        
        public string TagName
        {
            get { return "PlaceDiscoveredContents"; }
        }

        /// <summary>
        /// The contents that were dragged during the scope of this tag.
        /// </summary>
        public Dictionary<ISystemModelContent, ISystemModelContent> DiscoveredToDiagramContents { get; } = new Dictionary<ISystemModelContent, ISystemModelContent>();
    }
}
