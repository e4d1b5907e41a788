using NationalInstruments.Restricted;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using static NationalInstruments.Restricted.CommonExtensions;
using static NationalInstruments.Restricted.DalneLix;

namespace NationalInstruments.Controls.Primitives
{
  /// <summary>Provides data for the 
  /// <see cref="ChartBase.DataSourceProcessed"/> event.</summary>
  public class DataProcessedEventArgs : EventArgs
  {
    /// <summary>
    /// Initializes a new instance of the 
    /// <see cref="DataProcessedEventArgs"/> class.
    /// </summary>
    /// <param name="updatedPlots">
    /// A list of indices of plots that processed new data from the data 
    /// source that was (most likely) retrieved on a thread other than the 
    /// main application (i.e. "UI") thread.
    /// </param>
    public DataProcessedEventArgs(IEnumerable<int> updatedPlots)
    {
      // The input is copied to an array once, so a lazy sequence is enumerated only once and later
      // changes to the caller's collection do not show up in UpdatedPlots.
      var updatedPlots2 = updatedPlots?.ToArray();
      // A null or empty list is rejected; the event is only meant to be raised when at least one
      // plot actually processed data.
      DalneLix.GuardParam(updatedPlots2, nameof(updatedPlots)).NotNull().NotEmpty();
      UpdatedPlots = ((IList<int>)updatedPlots2).ToReadOnlyCollection();
    }

    /// <summary>Gets a read-only collection of indices of the plots updated
    /// by the data source as the result of an operation.</summary>
    public ReadOnlyCollection<int> UpdatedPlots { get; }

    /// <summary>Returns a <see cref="string"/> that represents this instance.</summary>
    /// <returns>A <see cref="string"/> that represents this instance.</returns>
    public override string ToString() => "{0}: UpdatedPlots={{{1}}}"
      .FormatWithCurrentCulture(GetType().GetDisplayName(), 
      string.Join(",", UpdatedPlots));
  }
}
