// Stand-in for the FPGA module's design base of a matrix-multiply node's view model, which the multirate diagram's
// MatrixMultiplyViewModel (263) derives from, with only the members it calls or overrides: the node's settings (the derived view
// model reads and transacts them on its node, keeping the initiation interval and output pattern among the valid ones), its
// commands, the foreground image, the input patterns' rule, and the command handlers and choices of the input mode (how A
// arrives), the input pattern (how B arrives, among the patterns that go with A's), the output pattern, the pipeline stages and
// the initiation interval. Written from its callers: B goes with A when both arrive the same way (an element, a row or column
// array, a vector or a whole matrix a token), as the cores take one interface for both inputs (the DFIR node gives an array
// output only when both inputs are row or column arrays, and the core's implementation is chosen from A's interface alone).
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Fpga.CommonModel;
using NationalInstruments.Fpga.Dfir;
using NationalInstruments.MocCommon;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using Pattern = NationalInstruments.Fpga.CommonModel.LinearAlgebraMatrixMultiplyConstants.InputPattern;

namespace NationalInstruments.Restricted.Fpga.Design
{
    /// <summary>
    /// The view model base of a matrix-multiply node.
    /// </summary>
    public abstract class LinearAlgebraMatrixMultiplyViewModelBase : NodeViewModel
    {
        private static readonly string[] _settings = { "ConjugateA", "ConjugateB", "InputPatternA", "InputPatternB", "OutputPatternC", "PipelineStages" };

        /// <summary>The choices of the input mode command: how input A arrives.</summary>
        public static readonly ChoiceCommandParameter InputModeCommandParameter = new ChoiceCommandParameter
        {
            Choices = LinearAlgebraViewModelCommands.EnumChoices<Pattern>()
        };

        /// <summary>The choices of the input pattern command (filled from the selection: how B may arrive with A).</summary>
        public static readonly ChoiceCommandParameter InputPatternCommandParameter = new ChoiceCommandParameter();

        /// <summary>The choices of the output pattern command (filled from the selection: the valid output patterns).</summary>
        public static readonly ChoiceCommandParameter OutputPatternCommandParameter = new ChoiceCommandParameter();

        /// <summary>Initializes a new instance of the <see cref="LinearAlgebraMatrixMultiplyViewModelBase"/> class.</summary>
        /// <param name="node">The matrix-multiply node.</param>
        protected LinearAlgebraMatrixMultiplyViewModelBase(Node node)
            : base(node)
        {
        }

        /// <summary>Gets or sets whether A is conjugated.</summary>
        public abstract bool ConjugateA { get; set; }

        /// <summary>Gets or sets whether B is conjugated.</summary>
        public abstract bool ConjugateB { get; set; }

        /// <summary>Gets or sets the rows of A.</summary>
        public abstract uint M { get; set; }

        /// <summary>Gets or sets the columns of A (the rows of B).</summary>
        public abstract uint L { get; set; }

        /// <summary>Gets or sets the columns of B.</summary>
        public abstract uint N { get; set; }

        /// <summary>Gets or sets the pipeline stages of the core.</summary>
        public abstract uint PipelineStages { get; set; }

        /// <summary>Gets the valid initiation intervals, as shown.</summary>
        public abstract List<string> InitiationIntervalList { get; }

        /// <summary>Gets or sets the initiation interval, as shown.</summary>
        public abstract string InitiationIntervalString { get; set; }

        /// <summary>Gets the valid output patterns.</summary>
        public abstract List<LinearAlgebraMatrixMultiplyConstants.OutputPattern> OutputPatternValueList { get; }

        /// <summary>Gets or sets how A arrives (a <see cref="LinearAlgebraMatrixMultiplyConstants.InputPattern"/>).</summary>
        public abstract uint InputPatternA { get; set; }

        /// <summary>Gets or sets how B arrives (a <see cref="LinearAlgebraMatrixMultiplyConstants.InputPattern"/>).</summary>
        public abstract uint InputPatternB { get; set; }

        /// <summary>Gets or sets how C leaves (a <see cref="LinearAlgebraMatrixMultiplyConstants.OutputPattern"/>).</summary>
        public abstract uint OutputPatternC { get; set; }

        /// <summary>Gets the node's commands, by name; the configuration pane shows them.</summary>
        public abstract Dictionary<string, ICommandEx> Commands { get; }

        /// <summary>Gets the node's foreground image.</summary>
        protected virtual ResourceUri MyForegroundUri => new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/LinearAlgebraMatrixMultiply");

        /// <summary>Whether B may arrive so while A arrives so: both an element, a row or column array, a vector or a matrix a token.</summary>
        /// <param name="inputPatternA">How A arrives.</param>
        /// <param name="inputPatternB">How B arrives.</param>
        /// <returns>Whether the two go together.</returns>
        protected static bool IsValidInputPatternB(uint inputPatternA, uint inputPatternB)
        {
            return InterfaceOf((Pattern)inputPatternA) == InterfaceOf((Pattern)inputPatternB);
        }

        private static int InterfaceOf(Pattern pattern)
        {
            if (LinearAlgebraUtilities.IsVectorIn(pattern))
            {
                return 2;
            }
            if (pattern == Pattern.MatrixRowMajor || pattern == Pattern.MatrixColumnMajor)
            {
                return 3;
            }
            return pattern == Pattern.Row || pattern == Pattern.Column ? 1 : 0;
        }

        private static IEnumerable<Pattern> PatternsOfB(uint inputPatternA)
        {
            return System.Enum.GetValues(typeof(Pattern)).Cast<Pattern>().Where(pattern => IsValidInputPatternB(inputPatternA, (uint)pattern));
        }

        /// <inheritdoc />
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);
            LinearAlgebraViewModelCommands.AddCommands(context, Commands);
        }

        /// <inheritdoc />
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            if (modelElement != Model)
            {
                return;
            }
            if (_settings.Contains(propertyName))
            {
                NotifyPropertyChanged(propertyName);
            }
            else if (propertyName == "InitiationInterval")
            {
                NotifyPropertyChanged(nameof(InitiationIntervalString));
            }
        }

        /// <summary>Sets the chosen way A arrives on the selected matrix multiplies, and B's to the first that goes with it where it no longer does.</summary>
        public static void ExecuteInputMode(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            LinearAlgebraViewModelCommands.SetValue<LinearAlgebraMatrixMultiplyViewModelBase, uint>(parameter, selection, (viewModel, value) =>
            {
                viewModel.InputPatternA = value;
                if (!IsValidInputPatternB(value, viewModel.InputPatternB))
                {
                    viewModel.InputPatternB = (uint)PatternsOfB(value).First();
                }
            });
        }

        /// <summary>Shows how the selected matrix multiplies' A arrives.</summary>
        public static bool CanExecuteInputMode(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            return LinearAlgebraViewModelCommands.ShowValue<LinearAlgebraMatrixMultiplyViewModelBase>(parameter, selection, viewModel => viewModel.InputPatternA);
        }

        /// <summary>Sets the chosen way B arrives on the selected matrix multiplies.</summary>
        public static void ExecuteInputPattern(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            LinearAlgebraViewModelCommands.SetValue<LinearAlgebraMatrixMultiplyViewModelBase, uint>(parameter, selection, (viewModel, value) => viewModel.InputPatternB = value);
        }

        /// <summary>Shows how the selected matrix multiplies' B arrives, among the ways that go with the first one's A.</summary>
        public static bool CanExecuteInputPattern(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            return LinearAlgebraViewModelCommands.ShowValue<LinearAlgebraMatrixMultiplyViewModelBase>(parameter, selection, viewModel => viewModel.InputPatternB,
                viewModel => LinearAlgebraViewModelCommands.EnumChoices(PatternsOfB(viewModel.InputPatternA)));
        }

        /// <summary>Sets the chosen output pattern on the selected matrix multiplies.</summary>
        public static void ExecuteOutputPattern(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            LinearAlgebraViewModelCommands.SetValue<LinearAlgebraMatrixMultiplyViewModelBase, uint>(parameter, selection, (viewModel, value) => viewModel.OutputPatternC = value);
        }

        /// <summary>Shows the selected matrix multiplies' output pattern, among the first one's valid patterns.</summary>
        public static bool CanExecuteOutputPattern(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            return LinearAlgebraViewModelCommands.ShowValue<LinearAlgebraMatrixMultiplyViewModelBase>(parameter, selection, viewModel => viewModel.OutputPatternC,
                viewModel => LinearAlgebraViewModelCommands.EnumChoices(viewModel.OutputPatternValueList));
        }

        /// <summary>Sets the entered pipeline stages on the selected matrix multiplies.</summary>
        public static void ExecutePipelineStages(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            LinearAlgebraViewModelCommands.SetValue<LinearAlgebraMatrixMultiplyViewModelBase, uint>(parameter, selection, (viewModel, value) => viewModel.PipelineStages = value);
        }

        /// <summary>Shows the selected matrix multiplies' pipeline stages.</summary>
        public static bool CanExecutePipelineStages(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            return LinearAlgebraViewModelCommands.ShowValue<LinearAlgebraMatrixMultiplyViewModelBase>(parameter, selection, viewModel => viewModel.PipelineStages);
        }

        /// <summary>Sets the chosen initiation interval on the selected matrix multiplies.</summary>
        public static void ExecuteInitiationInterval(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            LinearAlgebraViewModelCommands.SetValue<LinearAlgebraMatrixMultiplyViewModelBase, string>(parameter, selection, (viewModel, value) => viewModel.InitiationIntervalString = value);
        }

        /// <summary>Shows the selected matrix multiplies' initiation interval, among the first one's valid intervals.</summary>
        public static bool CanExecuteInitiationInterval(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            return LinearAlgebraViewModelCommands.ShowValue<LinearAlgebraMatrixMultiplyViewModelBase>(parameter, selection, viewModel => viewModel.InitiationIntervalString,
                viewModel => viewModel.InitiationIntervalList.Select(interval => new ChoiceCommandParameterChoice(interval, null, interval)).ToArray());
        }
    }
}
