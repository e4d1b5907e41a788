using System.ComponentModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.MultirateDiagram.Base.Core
{
    /// <summary>
    /// A multirate diagram part (content, method call, data initialization, simulation options, the diagram model)
    /// seen as the model element it is: its changes are announced and made in its transactions.
    /// </summary>
    public interface IElement : INotifyPropertyChanged
    {
        Element AsElement { get; }

        ITransactionManager TransactionManager { get; }
    }
}
