using System.Windows.Input;

namespace NationalInstruments.Design
{
    /// <summary>
    /// The view model of a designer's placement tool (the tool that places new items). Written by the designer group
    /// with the member the selection tool uses.
    /// </summary>
    public partial class PlacementViewModel : IDesignerToolViewModel
    {
        /// <summary>Gets the cursor shown while items are placed or moved over a designer.</summary>
        public static Cursor DefaultPlacementCursor => Cursors.SizeAll;

        /// <summary>Cancels the placement under way, if any (a drop of data onto the designer takes its place).
        /// This view model places nothing itself, so nothing is pending in it.</summary>
        public virtual void CancelPendingOperations()
        {
        }
    }
}
