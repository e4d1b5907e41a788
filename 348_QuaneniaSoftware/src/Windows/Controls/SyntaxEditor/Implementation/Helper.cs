using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining.Implementation;
using QuaneniaSoftware.Text;
using System;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation
{
    /// <summary>
    /// A generic utility class to help perform common routines.
    /// </summary>
    internal static class Helper
    {
        /// <summary>
        /// Returns the visual offset based on the specified snapshot offset.
        /// </summary>
        /// <param name="view">The <see cref="ITextView"/> with which to translate the offset.</param>
        /// <param name="snapshotOffset">The <see cref="TextSnapshotOffset"/> to translate.</param>
        /// <param name="affinityBefore">Whether the affinity should be before the specified <paramref name="snapshotOffset"/>.</param>
        /// <returns>An <see cref="Int32"/> value.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="view"/> is a null reference (Nothing in Visual Basic).</exception>
        internal static Int32 GetVisibleOffset(ITextView view, TextSnapshotOffset snapshotOffset, bool affinityBefore)
        {
            // The offset is used as is unless a collapsed range is found for it below.
            if (view == null) throw new ArgumentNullException(nameof(view));

            // Setup default behaviors
            var result = snapshotOffset.Offset;

            // Get the collapsed region, if any
            var collapsedRegionManager = view.CollapsedRegionManager;
            // Without a collapsed region manager nothing is folded, so the snapshot offset is
            // returned unchanged.
            if (collapsedRegionManager != null)
            {
                var range = collapsedRegionManager.GetCollapsedRange(snapshotOffset);
                // A deleted range leaves the offset unchanged. Otherwise the offset snaps to the
                // range start or end, chosen by affinityBefore.
                if (!range.IsDeleted)
                    result = (affinityBefore) ? range.StartOffset : range.EndOffset;
            }

            return result;
        }
    }
}
