using System.Collections.Generic;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.Design
{
    /// <summary>
    /// How a placement in a designer ended.
    /// </summary>
    public enum PlacementStatus
    {
        /// <summary>The items were placed.</summary>
        Placed,

        /// <summary>The items were placed and the tool places more.</summary>
        PlacedContinue,

        /// <summary>The placement was cancelled.</summary>
        Cancelled,
    }

    /// <summary>
    /// The arguments of <see cref="DocumentEditControl.NewItemAddedEvent"/>: the view models of the items a placement
    /// added, how it ended and the merge data it placed them from.
    /// </summary>
    public partial class PlacementReleaseEventArgs : RoutedEventArgs
    {
        /// <summary>Initializes a new instance of the <see cref="PlacementReleaseEventArgs"/> class.</summary>
        public PlacementReleaseEventArgs(object source, IEnumerable<IViewModel> newItems, PlacementStatus status, IDictionary<string, string> mergeData)
            : base(DocumentEditControl.NewItemAddedEvent, source)
        {
            NewItems = newItems;
            Status = status;
            MergeData = mergeData ?? new Dictionary<string, string>();
        }

        /// <summary>Gets the view models of the added items.</summary>
        public IEnumerable<IViewModel> NewItems { get; }

        /// <summary>Gets how the placement ended.</summary>
        public PlacementStatus Status { get; }

        /// <summary>Gets the merge data of the placement (named values such as the child to select).</summary>
        public IDictionary<string, string> MergeData { get; }
    }
}
