using System.Threading.Tasks;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Sets symbol values asynchronously.
    /// </summary>
    internal interface IAsyncSymbolValueSetter<T>
    {
        /// <summary>
        /// Sets the value of the specified symbol on the specified content.
        /// </summary>
        /// <returns>The completed transaction.</returns>
        Task<ICompletedTransaction> SetSymbolValueAsync(ISystemModelContent content, DynamicPropertySymbol<T> symbol, T value);
    }
}
