using Foundation;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace NationalInstruments.SourceModel
{
  /// <summary>
  /// Defines the container used to return the OwnerChangeFilteredTransactionCache.
  /// </summary>
  [Preserve(AllMembers = true)]
  [Export(typeof(ICreateFilteredTransactionCaches))]
  public class OwnerChangeFilteredTransactionCacheFactory : ICreateFilteredTransactionCaches
  {
    #region ICreateFilteredTransactionCaches Members

    /// <summary>
    /// Gets the type of the filtered transaction cache that this factory will create.
    /// </summary>
    public Type Type => typeof(OwnerChangeFilteredTransactionCache);

    /// <summary>
    /// Creates an OwnerChangeFilteredTransactionCache from a collection of TransactionItems.
    /// </summary>
    public object Create(IEnumerable<TransactionItem> items, IProvideFilteredTransactionCaches provider)
    {
      // The items argument is unused; the cache reads the transaction's items through the provider
      // instead.
      return new OwnerChangeFilteredTransactionCache(provider);
    }

    #endregion
  }
}
