using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Core;

namespace NationalInstruments.Shell
{
    /// <summary>
    /// The parameter of a scalable configuration table's tool bar commands: the view model of the table they act on.
    /// </summary>
    public class SctCommandParameter : BaseCommandParameter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SctCommandParameter"/> class.
        /// </summary>
        /// <param name="tableViewModel">The view model of the table.</param>
        public SctCommandParameter(SctViewModel tableViewModel)
        {
            TableViewModel = tableViewModel;
            Parameter = tableViewModel;
        }

        /// <summary>Gets the view model of the table.</summary>
        public SctViewModel TableViewModel { get; }
    }
}
