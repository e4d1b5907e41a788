using NationalInstruments.Design;
using NationalInstruments.TextCode.SourceModel;

namespace NationalInstruments.TextCode.Design
{
    // Written new (declared in no part): the view model of a text code node's error terminal variable, which 267's view
    // model provider makes and 223's C error variable view model derives from.

    /// <summary>View model for <see cref="ErrorTerminalVariable"/>.</summary>
    public class ErrorVariableViewModel : ViewElementViewModel
    {
        /// <summary>Initializes a new instance of the <see cref="ErrorVariableViewModel"/> class.</summary>
        /// <param name="variable">The error terminal variable.</param>
        public ErrorVariableViewModel(ErrorTerminalVariable variable)
            : base(variable)
        {
        }

        /// <summary>Gets the error terminal variable this view model shows.</summary>
        public ErrorTerminalVariable Variable => Element as ErrorTerminalVariable;
    }
}
