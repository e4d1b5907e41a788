/*
 * Supplies a panel layout selection service whose hooks add nothing to a selection. The three find
 * overrides yield empty sequences, and the adjacency override hands back the selection it
 * receives. As a result, mouse moves, selection changes and insertion edges bring in no extra
 * layout items.
 */
using NationalInstruments.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Core;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.PanelCommon.Design
{
    public class AbsolutePanelLayoutSelectionService : PanelLayoutSelectionService
    {
        #region Construction & Cleanup

        /// <summary>
        /// Constructor 
        /// </summary>      
        public AbsolutePanelLayoutSelectionService()
        {
        }

        #endregion

        #region Overrides

        protected override IEnumerable<PanelLayoutSelectionInfo> FindItemsForMouseMoveEvent(DesignerHitTest hitTest)
        {     
            // No hit-test data is read, so any mouse position gives an empty result.
            return Enumerable.Empty<PanelLayoutSelectionInfo>();
        }

        protected override IEnumerable<PanelLayoutSelectionInfo> FindItemsForSelectionChangedEvent(IEnumerable<IViewModel> currentlySelectedItems)
        {
            return Enumerable.Empty<PanelLayoutSelectionInfo>();
        }

        protected override IEnumerable<PanelLayoutSelectionInfo> FindItemsToSelectAlongInsertionEdge(DesignerEditControlViewModel designer,
            LayoutInsertionEdge insertionEdge, IEnumerable<PanelLayoutSelectionInfo> currentlySelectedItems)
        {
            return Enumerable.Empty<PanelLayoutSelectionInfo>();
        }

        protected override IEnumerable<PanelLayoutSelectionInfo> GetAdjacentSelectionInfos(PanelLayoutControlViewModel parentViewModel,
            IEnumerable<PanelLayoutSelectionInfo> currentSelectionInfos)
        {
            // The caller's own sequence object comes back as the same reference, so enumerating
            // the result sees whatever that sequence yields.
            return currentSelectionInfos;
        }

        #endregion
    }
}
