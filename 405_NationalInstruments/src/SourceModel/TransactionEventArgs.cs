using System;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The transaction whose state changed.
    /// </summary>
    public class TransactionEventArgs : EventArgs
    {
    }
}
