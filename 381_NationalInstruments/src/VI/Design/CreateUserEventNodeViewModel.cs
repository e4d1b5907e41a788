/*
 * Shows a create-user-event node on the diagram and adds a text box command for its event name to
 * the Behavior group of the configuration pane. The static command pairs two handlers. The update
 * callback fills the text box from the EventName of the selected nodes. The change handler writes
 * the entered text to every selected node inside one user transaction. Because the command is
 * shared by all instances, both handlers work on the selection they are passed rather than on any
 * one view model.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.Tools;
using NationalInstruments.VI.SourceModel;
using LocalizedStrings = NationalInstruments.LabVIEW.VI.Resources.LocalizedStrings;
using VIResources = NationalInstruments.LabVIEW.VI.Resources;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// This class provides the presentation code for the <see cref="NationalInstruments.VI.SourceModel.CreateUserEventNode"/>.
    /// </summary>
    public sealed class CreateUserEventNodeViewModel : NodeViewModel
    {
        /// <summary>
        /// The command to change the event name.
        /// </summary>
        public static readonly ICommandEx EventNameCommand = new ShellSelectionRelayCommand(HandleEventNameCommandChanged, HandleUpdateEventNameCommand)
        {
            LabelTitle = LocalizedStrings.CreateUserEventNodeViewModel_EventNameCommandName,
            UniqueId = "NI.CreateUserEventNodeViewModel:EventNameCommand",
            UIType = "textBox",
        };

        /// <summary>
        /// Constructs a <see cref="CreateUserEventNodeViewModel"/> with the given model element.
        /// </summary>
        /// <param name="element">The <see cref="CreateUserEventNode"/> element.</param>
        public CreateUserEventNodeViewModel(CreateUserEventNode element)
            : base(element)
        {
        }

        /// <summary>
        /// Gets the <see cref="ResourceUri"/> to resource that contains the foreground image data.
        /// </summary>
        protected override ResourceUri ForegroundUri => new ResourceUri(this, "Design/Resources/CreateUserEventNode");

        /// <inheritdoc />
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            // Keeps whatever command content the base class adds; this override only appends the
            // event name command inside the configuration pane.
            base.CreateCommandContent(context);

            using (context.AddConfigurationPaneContent())
            {
                // The event name text box is placed in the Behavior group, so it shows up under
                // that heading rather than as a loose pane item.
                using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
                {
                    context.Add(EventNameCommand);
                }
            }
        }

        /// <summary>
        /// Handles the Event Name command.
        /// </summary>
        private static void HandleEventNameCommandChanged(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var textParameter = parameter as TextCommandParameter;
            var models = ShellCommandHelpers.GetSelectedModels<CreateUserEventNode>(selection);
            // With no CreateUserEventNode in the selection no transaction is opened, so nothing is
            // recorded for undo.
            if (models.Any())
            {
                // One transaction, taken from the first model's manager, wraps the edits to all
                // selected nodes, so renaming several at once is a single user step.
                using (var transaction = models.First().TransactionManager.BeginTransaction("Set Name", TransactionPurpose.User))
                {
                    models.ForEach(m => m.EventName = textParameter.Text);
                    // The commit comes only after every selected node has been given the new name.
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Callback for the EventNameCommand.
        /// </summary>
        private static bool HandleUpdateEventNameCommand(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            if (parameter is TextCommandParameter textParameter)
            {
                // Reads EventName from the selected CreateUserEventNode models through the shared
                // helper and puts the result into the text box.
                var value = ShellCommandHelpers.GetSelectedValueClass(selection, (CreateUserEventNode m) => m.EventName);
                textParameter.Text = value;
            }
            // Returns true whatever the parameter type; the text is filled in only when the
            // parameter is a TextCommandParameter.
            return true;
        }
    }
}
