// Stand-in for the FPGA module's design base of a matrix-transpose node's view model, which the multirate diagram's
// MatrixTransposeViewModel (263) derives from, with only the members it calls or overrides: the node's settings (the derived view
// model reads and transacts them on its node), its commands, and the input-pattern and resource command handlers and choices.
// Written from its callers.
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Fpga.CommonModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Fpga.Design
{
    /// <summary>
    /// The view model base of a matrix-transpose node.
    /// </summary>
    public abstract class LinearAlgebraMatrixTransposeViewModelBase : NodeViewModel
    {
        private static readonly string[] _settings = { "RowSize", "ColumnSize", "IsConjugation", "InputPattern", "ResourceOption" };

        /// <summary>The choices of the input pattern command: how the matrix arrives.</summary>
        public static readonly ChoiceCommandParameter InputPatternCommandParameter = new ChoiceCommandParameter
        {
            Choices = LinearAlgebraViewModelCommands.EnumChoices<LinearAlgebraMatrixTransposeConstants.InputPatternType>()
        };

        /// <summary>The choices of the resource command: the core's resource options.</summary>
        public static readonly ChoiceCommandParameter ResourceCommandParameter = new ChoiceCommandParameter
        {
            Choices = LinearAlgebraViewModelCommands.EnumChoices<LinearAlgebraMatrixTransposeConstants.ResourceOptionType>()
        };

        /// <summary>Initializes a new instance of the <see cref="LinearAlgebraMatrixTransposeViewModelBase"/> class.</summary>
        /// <param name="node">The matrix-transpose node.</param>
        protected LinearAlgebraMatrixTransposeViewModelBase(Node node)
            : base(node)
        {
        }

        /// <summary>Gets or sets the rows of the input matrix.</summary>
        public abstract uint RowSize { get; set; }

        /// <summary>Gets or sets the columns of the input matrix.</summary>
        public abstract uint ColumnSize { get; set; }

        /// <summary>Gets or sets whether the node takes the conjugate transpose.</summary>
        public abstract bool IsConjugation { get; set; }

        /// <summary>Gets or sets how the matrix arrives (a <see cref="LinearAlgebraMatrixTransposeConstants.InputPatternType"/>).</summary>
        public abstract uint InputPattern { get; set; }

        /// <summary>Gets or sets the resource option of the core (a <see cref="LinearAlgebraMatrixTransposeConstants.ResourceOptionType"/>).</summary>
        public abstract uint ResourceOption { get; set; }

        /// <summary>Gets the node's commands, by name; the configuration pane shows them.</summary>
        public abstract Dictionary<string, ICommandEx> Commands { get; }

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
            if (modelElement == Model && _settings.Contains(propertyName))
            {
                NotifyPropertyChanged(propertyName);
            }
        }

        /// <summary>Sets the chosen input pattern on the selected matrix transposes.</summary>
        public static void ExecuteInputPattern(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            LinearAlgebraViewModelCommands.SetValue<LinearAlgebraMatrixTransposeViewModelBase, uint>(parameter, selection, (viewModel, value) => viewModel.InputPattern = value);
        }

        /// <summary>Shows the selected matrix transposes' input pattern.</summary>
        public static bool CanExecuteInputPattern(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            return LinearAlgebraViewModelCommands.ShowValue<LinearAlgebraMatrixTransposeViewModelBase>(parameter, selection, viewModel => viewModel.InputPattern);
        }

        /// <summary>Sets the chosen resource option on the selected matrix transposes.</summary>
        public static void ExecuteResource(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            LinearAlgebraViewModelCommands.SetValue<LinearAlgebraMatrixTransposeViewModelBase, uint>(parameter, selection, (viewModel, value) => viewModel.ResourceOption = value);
        }

        /// <summary>Shows the selected matrix transposes' resource option.</summary>
        public static bool CanExecuteResource(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            return LinearAlgebraViewModelCommands.ShowValue<LinearAlgebraMatrixTransposeViewModelBase>(parameter, selection, viewModel => viewModel.ResourceOption);
        }
    }
}
