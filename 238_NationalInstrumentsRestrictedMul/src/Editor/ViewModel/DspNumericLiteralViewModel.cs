using NationalInstruments.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.ViewModel
{
    /// <summary>
    /// DspNumericLiteralViewModel
    /// </summary>
    public class DspNumericLiteralViewModel : NumericLiteralViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DspNumericLiteralViewModel"/> class which
        /// contains the specified model.
        /// </summary>
        /// <param name="literal">The literal.</param>
        public DspNumericLiteralViewModel(ILiteralModel literal)
            : base(literal)
        {
        }

        /// <summary>
        /// Gets the command used to change a node in the view into a control.
        /// </summary>
        /// <value>The change to control command.</value>
        protected override ICommandEx ChangeToControlCommand => DspLiteralCommands.ChangeToInputPortCommand;

        /// <summary>
        /// Gets the command used to change a node in the view into an indicator.
        /// </summary>
        /// <value>The change to indicator command.</value>
        protected override ICommandEx ChangeToIndicatorCommand => DspLiteralCommands.ChangeToOutputPortCommand;
    }
}
