using System.Collections.Generic;
using System.Windows;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// The part of the PlacementHelperTool that is in the placement tool. It is used to inform
    /// the placement tool when the helper tool completes its natural workflow (see PlacementTool for 
    /// more information on placing elements).
    /// </summary>
    public interface IPlacementHelperMasterTool
    {
        /// <summary>
        /// Informs the master tool the placement tool has successfully been completed (though loaded was possibly canceled).
        /// </summary>
        /// <remarks>See PlacementTool for more info on placing elements</remarks>
        void PlacementHelperToolFinished();
        
        /// <summary>
        /// Informs the master tool the placement tool's workflow was canceled, this methods luckily responds in the
        /// same way as PlacementHelperToolFinished.
        /// </summary>
        /// <remarks>See PlacementTool for more info on placing elements</remarks>
        void PlacementHelperToolCanceled();
        
        /// <summary>
        /// This version of the method allows a list of elements that need to be adorned.  This is used
        /// by the placement tool when a collection of elements are placed.
        /// </summary>
        /// <param name="elements">The list of elements that need to be adorned once the helper tool is done</param>
        void PlacementHelperToolFinished(IEnumerable<UIElement> elements);
    }
}
