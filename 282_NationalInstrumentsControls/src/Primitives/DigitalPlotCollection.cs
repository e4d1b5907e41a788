using System.Windows;
using NationalInstruments.Controls.Internal;

namespace NationalInstruments.Controls.Primitives
{
  /// <summary>Represents a collection of 
  /// <see cref="NationalInstruments.Controls.DigitalPlot"/> components.</summary>
  public class DigitalPlotCollection : NotifyingCollection<DigitalPlot>
  {
    #region Public API

    /// <summary>Initializes a new instance of the 
    /// NationalInstruments.Controls.Primitives.DigitalPlotCollection class.</summary>
    public DigitalPlotCollection()
    {
    }
    #endregion

    #region INotifyingCollectionImpl

    /// <summary>Changes a range of items at the specified index.</summary>
    /// <param name="index">The starting index at which to change elements.</param>
    /// <param name="removeCount">The number of elements to change in this collection.
    /// </param>
    /// <param name="newItems">The new items, may be null if removeCount is zero.</param>
    /// <returns>A Boolean value that indicates whether or not the collection was changed.
    /// </returns>
    protected override bool ChangeItemsCore(int index,
      int removeCount,
      DigitalPlot[] newItems)
    {
      // Every incoming plot must be non-null before the base collection changes, so a bad item
      // cannot leave the collection partly updated.
      newItems.NoNullNewItems();
      return base.ChangeItemsCore(index,
        removeCount, 
        newItems);
    }

    /// <summary>Creates a new instance of the 
    /// NationalInstruments.Controls.Primitives.DigitalPlotCollection class.</summary>
    /// <returns>A new instance of the 
    /// NationalInstruments.Controls.Primitives.DigitalPlotCollection class.</returns>
    protected override Freezable CreateInstanceCore()
    {
      // Freezable cloning relies on this returning the concrete collection type; returning a base
      // type would make clones lose DigitalPlot typing.
      return new DigitalPlotCollection();
    }
    #endregion
  }
}
