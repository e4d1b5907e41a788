/*
 * Draws a timing node and adds a configuration-pane command for choosing its counter size. The
 * foreground image is chosen from the node's element name, units and counter size. The static
 * constructor builds one shared command with 8, 16 and 32 bit choices. CanSetCounterSize enables
 * the command for any selection holding timing nodes and preselects the size when all of them
 * agree. SetCounterSize writes the chosen size to every selected timing node in one atomic
 * transaction. The command is offered only when every selected item is a timing node.
 */
using System.Windows.Media;
using System.Collections.Generic;
using System.Globalization;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.LabVIEW.VI.Designer.Resources;
using NationalInstruments.Controls.Shell;
using System.Linq;
using NationalInstruments.Controls;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.MocCommon;
using NationalInstruments.Dfir;
using NationalInstruments.Composition;
using NationalInstruments.Restricted;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Visual representation of a timing node
    /// </summary>
    internal class TimingNodeViewModel : NodeViewModel
    {
        /// <summary>
        /// Assigned once in the static constructor and shared by every instance.
        /// </summary>
        public static readonly ICommandEx CounterSizeCommand;

        /// <summary>
        /// Main constructor
        /// </summary>
        /// <param name="node">A timing node <see cref="TimingNodeBase" /> that this <see cref="TimingNodeViewModel" /> represents</param>
        public TimingNodeViewModel(TimingNodeBase node) : base(node)
        {
        }

        /// <summary>
        /// Gets the URI of the SVG resource used as the foreground image.
        /// </summary>
        /// <value>
        /// The URI of the primary foreground image.
        /// </value>
        protected override ResourceUri ForegroundUri
        {
            get
            {
                var node = ((TimingNodeBase)Element);
                // The name is built as "Resources/Diagram/Nodes/{element local
                // name}_{units}_{counter size}" with the invariant culture, so the result does not
                // depend on the user's locale.
                var resourceName = string.Format(CultureInfo.InvariantCulture, "Resources/Diagram/Nodes/{0}_{1}_{2}", node.XmlElementName.LocalName, node.Units, 
                                                 node.CounterSize);
                return new ResourceUri(typeof(MocCommonResource), resourceName);
            }
        }

        /// <summary>
        /// Gets the background image data.
        /// </summary>
        /// <returns>
        /// the primitive square to represent the empty background
        /// </returns>
        public override NineGridData BackgroundImageData
        {
            get { return StockAssets.GetPrimitiveRectangle(this); }
        }

        private static bool CanSetCounterSize(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // The selection is materialized once so the checks below do not enumerate it again.
            var timingNodeViewModelEnumerable = selection.OfType<TimingNodeViewModel>().ToList();
            // With no timing node selected the command is disabled.
            if (!timingNodeViewModelEnumerable.Any()) return false;

            var timingNodeBaseEnumerable = timingNodeViewModelEnumerable.Select(n => ((TimingNodeBase)n.Model)).ToList();

            // Calling First is safe here because the list was checked to be non-empty.
            var commonCounterSize = timingNodeBaseEnumerable.First().CounterSize;

            // Two nodes at Bits16 preselect Bits16. A Bits8 node with a Bits32 node sets Chosen to
            // null, so no choice is shown.
            if (timingNodeBaseEnumerable.All(m => m.CounterSize == commonCounterSize))
            {
                ((ChoiceCommandParameter)parameter).Chosen = commonCounterSize;
            }
            else
            {
                ((ChoiceCommandParameter)parameter).Chosen = null;
            }            
            // The command is enabled whenever at least one timing node is selected.
            return true;
        }
        
        private static void SetCounterSize(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Reads the Value of the selected choice and casts it to TimingCounterSize.
            TimingCounterSize counterSize = (TimingCounterSize)((ChoiceCommandParameterChoice)((ChoiceCommandParameter)parameter).SelectedChoice).Value;
            var items = selection.OfType<TimingNodeViewModel>().ToList();
            if (items.IsEmpty()) return;

            // The first item's transaction manager is used for every selected node.
            ITransactionManager transManager = items.First().TransactionManager;
            // The atomic action and the transaction wrap the loop, so all nodes receive the new
            // size under one commit.
            using (transManager.BeginAtomicAction())
            using (var transaction = transManager.BeginTransaction("Setting CounterSize on timing node(s).", TransactionPurpose.Other))
            {
                foreach (var item in items)
                {
                    ((TimingNodeBase)item.Element).CounterSize = counterSize;
                }
                transaction.Commit();
            }
        }

        /// <summary>
        /// Create command content
        /// </summary>
        /// <param name="context">The context.</param>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);
            // Base content is added first. An empty or mixed selection then stops before the
            // Counter Size command is added.
            if (context.Selection.IsEmpty() || !context.Selection.All(n => n is TimingNodeViewModel))
                return;

            using (context.AddConfigurationPaneContent())
            using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
            {
                // The command appears as a choice combo box in the Behavior group.
                context.Add(CounterSizeCommand, ChoiceComboBoxFactory.ForConfigurationPane);
            }
        }

        static TimingNodeViewModel()
        {
            // SetCounterSize runs the command and CanSetCounterSize decides whether it is enabled.
            var command = new ShellSelectionRelayCommand(SetCounterSize, CanSetCounterSize)
            {
                LabelTitle = VIMethodCallViewModelStrings.TimingNodeViewModel_CounterSizeCommandName,
                UniqueId = "NI.TimingNodeViewModel:CounterSize",
                Weight = 0.5,
            };
            // There are three choices, and none has an image.
            var commandParameter = new ChoiceCommandParameter()
            {
                Choices = new[]
                {
                    new ChoiceCommandParameterChoice(TimingCounterSize.Bits8, (PlatformImage)(ImageSource)null, VIMethodCallViewModelStrings.TimingNodeViewModel_8BitCounterCounterSizeCommandChoiceName),
                    new ChoiceCommandParameterChoice(TimingCounterSize.Bits16, (PlatformImage)(ImageSource)null, VIMethodCallViewModelStrings.TimingNodeViewModel_16BitCounterCounterSizeCommandChoiceName),
                    new ChoiceCommandParameterChoice(TimingCounterSize.Bits32, (PlatformImage)(ImageSource)null, VIMethodCallViewModelStrings.TimingNodeViewModel_32BitCounterCounterSizeCommandChoiceName)
                },
            };
            // Pairs the relay command with its choice parameter as the single shared command
            // instance.
            CounterSizeCommand = new ShellCommandInstance(command, commandParameter);
        }
    }
}
