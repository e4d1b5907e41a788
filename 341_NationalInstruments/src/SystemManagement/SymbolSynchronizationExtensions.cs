using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Linq;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Contains extension methods for enabling synchronization of symbols.
    /// </summary>
    public static class SymbolSynchronizationExtensions
    {
        /// <summary>
        /// Called to indicate that the symbol should be synced across linked elements.
        /// </summary>
        /// <typeparam name="T">The type of the property value</typeparam>
        /// <param name="symbol">The symbol</param>
        /// <returns>The symbol, so that calls can be chained</returns>
        public static DynamicPropertySymbol<T> WithSynchronization<T>(this DynamicPropertySymbol<T> symbol)
        {
            // The marker is registered under the symbol's owning type. Only its presence matters,
            // so one shared instance serves every symbol.
            symbol.SetService<SynchronizableSymbol>(_synchronizableInstance, symbol.OwningType);
            return symbol;
        }

        /// <summary>
        /// Indicates whether the symbol was declared as synchronizable.
        /// </summary>
        /// <param name="symbol">The symbol.</param>
        /// <returns>True if the symbol is synchronized, false otherwise.</returns>
        public static bool IsSynchronizable(this DynamicPropertySymbol symbol)
        {
            // The query must use the same owning type as WithSynchronization, or a marked symbol
            // reads as not synchronizable.
            return symbol.QueryService<SynchronizableSymbol>(symbol.OwningType).Any();
        }

        private static readonly SynchronizableSymbol _synchronizableInstance = new SynchronizableSymbol();

        /// <summary>
        /// Being private, only WithSynchronization can attach this marker.
        /// </summary>
        private class SynchronizableSymbol { }
    }
}
