/*
 * Hands out SuperimpositionOwnerChangeFilteredTransactionCache instances for the type named by
 * Type. Each one is built from the facade given to this factory and the caller's cache provider.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SourceModel
{
  internal sealed class SuperimpositionOwnerChangeFilteredTransactionCacheFactory : ICreateFilteredTransactionCaches
  {
    private readonly IFacade _facade; 

    public SuperimpositionOwnerChangeFilteredTransactionCacheFactory(IFacade facade)
    {
      _facade = facade;
    }

    public Type Type => typeof(SuperimpositionOwnerChangeFilteredTransactionCache);

    /// <summary>
    /// The transaction items are not passed on; only the stored facade and the provider are.
    /// </summary>
    public object Create(IEnumerable<TransactionItem> items, IProvideFilteredTransactionCaches provider)
    {
      return new SuperimpositionOwnerChangeFilteredTransactionCache(_facade, provider);
    }
  }
}
