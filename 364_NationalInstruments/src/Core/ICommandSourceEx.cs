using System.Windows;
using System.Windows.Input;

namespace NationalInstruments.Core
{
    /// <summary>
    /// A visual that invokes an <see cref="ICommandEx"/>.
    /// </summary>
    public interface ICommandSourceEx
    {
        ICommand Command { get; set; }

        object CommandParameter { get; set; }

        IInputElement CommandTarget { get; set; }
    }
}
