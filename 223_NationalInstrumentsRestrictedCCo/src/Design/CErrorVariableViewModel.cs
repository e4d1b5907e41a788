using NationalInstruments.ContextualHelp;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.TextCode.Design;
using NationalInstruments.TextCode.SourceModel;

namespace NationalInstruments.Restricted.CCode.Design
{
    /// <summary>
    /// ViewModel for CVariable error terminals.
    /// </summary>
    public class CErrorVariableViewModel : ErrorVariableViewModel
    {
        // This matches the input help ID on the statement node.
        private const string InputHelpId = "NI.LV.CNode.CNodeFrame:CNode.error in";
        // This matches the output help ID on the statement node.
        private const string OutputHelpId = "NI.LV.CNode.CNodeFrame:CNode.error out";

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="variable">The source model object representing the terminal variable.</param>
        public CErrorVariableViewModel(ErrorTerminalVariable variable) : base(variable)
        {
        }

        /// <summary>
        /// Creates the context help services for this variable.
        /// </summary>
        public override void CreateContextHelpServices()
        {
            base.CreateContextHelpServices();
            // The help ID is passed empty because the nested service overrides GetHelpId and
            // derives it from the variable's direction. Passing true for providesHelp makes help
            // show even when the data is empty.
            SetService<IContextHelpInfoService>(new CErrorVariableContextHelpInfoService(this, string.Empty, ((ElementViewModel)ParentViewModel).Element.Documentation.Name, true));
        }

        /// <summary>
        /// Context Help Service that gets the help ID from the variable's direction.
        /// </summary>
        private sealed class CErrorVariableContextHelpInfoService : DefaultContextHelpInfoService
        {
            /// <summary>
            /// The service keeps the view model rather than a direction, so the help ID always
            /// reflects the variable's current direction.
            /// </summary>
            private readonly CErrorVariableViewModel _viewModel;

            /// <summary> Constructs a new CErrorVariableContextHelpInfoService </summary>
            /// <param name="viewModel">The variable view model.</param>
            /// <param name="helpId">The help ID, typically a topic link.</param>
            /// <param name="displayName">The help element's display name.</param>
            /// <param name="providesHelp">Indicates whether this element should show help info even if the data is empty.</param>
            public CErrorVariableContextHelpInfoService(CErrorVariableViewModel viewModel, string helpId, string displayName, bool providesHelp) : 
                base(helpId, displayName, providesHelp)
            {
                _viewModel = viewModel;
            }

            /// <inheritdoc />
            public override string GetHelpId()
            {
                // The returned IDs match those on the statement node, so error in and error out
                // show the same topics there.
                switch (_viewModel.Variable.Direction)
                {
                    case Direction.Input:
                        return InputHelpId;
                    case Direction.Output:
                        return OutputHelpId;
                    default:
                        // Any direction other than Input or Output gets no help ID.
                        return string.Empty;
                }
            }
        }
    }
}
