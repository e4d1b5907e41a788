/*
 * Pairs an asynchronous transaction creator with the active transaction it owns.
 */
using NationalInstruments.Restricted.SourceModel;

namespace NationalInstruments.SourceModel
{
    internal class ActiveAsyncTransaction
    {
        public IAsyncTransactionCreator Owner { get; set; }
        public ActiveTransaction Transaction { get; set; }
    }  
}
