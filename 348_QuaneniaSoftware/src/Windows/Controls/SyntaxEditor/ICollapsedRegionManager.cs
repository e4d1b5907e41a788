/*
 * Reports text hidden by collapsed regions, either at one offset or as normalized ranges within a
 * range, and signals changes through RegionsChanged.
 */
using QuaneniaSoftware.Text;
using System;
namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor {
   public interface ICollapsedRegionManager {
      TextSnapshotRange GetCollapsedRange(TextSnapshotOffset snapshotOffset);
      NormalizedTextSnapshotRangeCollection GetCollapsedRanges(TextSnapshotRange snapshotRange);
      event EventHandler<TextSnapshotRangeEventArgs> RegionsChanged;
   }
}
