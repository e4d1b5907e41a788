// Stand-in for the FPGA module's design base of a dot-product node's view model, which the multirate diagram's DotProductViewModel
// (263) derives from, with only the members it calls or overrides: the node's settings (the derived view model reads and
// transacts them on its node), its commands, the foreground image, the resource and pipeline-stage command handlers and the
// resource choices. Written from its callers; the image is named as the linear-algebra nodes' images in MocCommon are.
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Fpga.CommonModel;
using NationalInstruments.MocCommon;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Fpga.Design
{
    /// <summary>
    /// The view model base of a dot-product node.
    /// </summary>
    public abstract class LinearAlgebraDotProductViewModelBase : NodeViewModel
    {
        private static readonly string[] _settings = { "VectorSize", "PipelineStages", "ResourceOption", "ConjugateX", "ConjugateY" };

        /// <summary>The choices of the resource command: the core's resource options.</summary>
        public static readonly ChoiceCommandParameter ResourceCommandParameter = new ChoiceCommandParameter
        {
            Choices = LinearAlgebraViewModelCommands.EnumChoices<LinearAlgebraDotProductConstants.ResourceOptionType>()
        };

        /// <summary>Initializes a new instance of the <see cref="LinearAlgebraDotProductViewModelBase"/> class.</summary>
        /// <param name="node">The dot-product node.</param>
        protected LinearAlgebraDotProductViewModelBase(Node node)
            : base(node)
        {
        }

        /// <summary>Gets or sets the length of the input vectors.</summary>
        public abstract uint VectorSize { get; set; }

        /// <summary>Gets or sets the pipeline stages of the core.</summary>
        public abstract uint PipelineStages { get; set; }

        /// <summary>Gets or sets the resource option of the core (a <see cref="LinearAlgebraDotProductConstants.ResourceOptionType"/>).</summary>
        public abstract uint ResourceOption { get; set; }

        /// <summary>Gets or sets whether the first vector is conjugated.</summary>
        public abstract bool ConjugateX { get; set; }

        /// <summary>Gets or sets whether the second vector is conjugated.</summary>
        public abstract bool ConjugateY { get; set; }

        /// <summary>Gets the node's commands, by name; the configuration pane shows them.</summary>
        public abstract Dictionary<string, ICommandEx> Commands { get; }

        /// <summary>Gets the node's foreground image.</summary>
        protected virtual ResourceUri MyForegroundUri => new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/LinearAlgebraDotProduct");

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

        /// <summary>Sets the chosen resource option on the selected dot products.</summary>
        public static void ExecuteResource(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            LinearAlgebraViewModelCommands.SetValue<LinearAlgebraDotProductViewModelBase, uint>(parameter, selection, (viewModel, value) => viewModel.ResourceOption = value);
        }

        /// <summary>Shows the selected dot products' resource option.</summary>
        public static bool CanExecuteResource(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            return LinearAlgebraViewModelCommands.ShowValue<LinearAlgebraDotProductViewModelBase>(parameter, selection, viewModel => viewModel.ResourceOption);
        }

        /// <summary>Sets the entered pipeline stages on the selected dot products.</summary>
        public static void ExecutePipelineStages(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            LinearAlgebraViewModelCommands.SetValue<LinearAlgebraDotProductViewModelBase, uint>(parameter, selection, (viewModel, value) => viewModel.PipelineStages = value);
        }

        /// <summary>Shows the selected dot products' pipeline stages.</summary>
        public static bool CanExecutePipelineStages(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            return LinearAlgebraViewModelCommands.ShowValue<LinearAlgebraDotProductViewModelBase>(parameter, selection, viewModel => viewModel.PipelineStages);
        }
    }
}
