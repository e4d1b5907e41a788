using System;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
  /// <summary>
  /// Provides data for events of the IGraph.ChildPlotCollectionsChanged pattern.
  /// </summary>
  public sealed class GraphCollectionChangedEventArgs : EventArgs
  {
    /// <summary>
    /// Gets the number of elements that was added or removed from a collection.
    /// </summary>
    public int ChangedElementCount { get; }

    /// <summary>
    /// Constructs a new instance of the GraphCollectionChangedEventArgs class.
    /// </summary>
    /// <param name="changedElementCount">The number of elements added or removed from 
    /// a collection. The value must be non-negative.</param>
    public GraphCollectionChangedEventArgs(int changedElementCount)
    {
      // Negative counts are rejected; zero is allowed and is what the shared None instance holds.
      DalneLix.NonNegative(DalneLix.GuardParam(changedElementCount, nameof(changedElementCount)));
      // The count is the number of elements added or removed, not the resulting collection size;
      // adding three plots gives 3 whatever the size afterwards.
      ChangedElementCount = changedElementCount;
    }

    /// <summary>Returns a String that represents this instance.</summary>
    /// <returns>A String that represents this instance.</returns>
    public override string ToString() => 
      CommonExtensions.FormatWithCurrentCulture("{0}: ChangedElementCount={1}",
      GetType().GetDisplayName(), ChangedElementCount);

    #region Instances

    /// <summary>This instance is used in many cases within the framework as the
    /// value for ChildPlotCollectionChangedEventArgs.
    /// This instance is immutable and is shared to avoid numerous object instance
    /// creations.
    /// </summary>
    internal static readonly GraphCollectionChangedEventArgs One = new GraphCollectionChangedEventArgs(1);

    /// <summary>This instance is used in many cases within the framework as the
    /// value for ChildPlotCollectionChangedEventArgs.
    /// This instance is immutable and is shared to avoid numerous object instance
    /// creations.
    /// </summary>
    public static readonly GraphCollectionChangedEventArgs None = new GraphCollectionChangedEventArgs(0);

    #endregion
  }
}
