namespace NationalInstruments.VI.Design
{
    using NationalInstruments.Composition;
    using NationalInstruments.Controls.Shell;
    using NationalInstruments.Core;
    using NationalInstruments.Design;
    using NationalInstruments.Shell;
    using NationalInstruments.SourceModel;
    using NationalInstruments.VI.Resources;
    using NationalInstruments.VI.SourceModel;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Represents the view model for the Create User Event node.
    /// </summary>
    public sealed class CreateUserEventViewModel : NodeViewModel
    {
        /// <summary>
        /// The command to edit the event name
        /// </summary>
        public static readonly ICommandEx EventNameCommand;

        static CreateUserEventViewModel()
        {
            // The first delegate runs when the user commits a name and the second refreshes the
            // text box from the current selection before it is shown.
            var eventNameCommand = new ShellSelectionRelayCommand(HandleEventNameCommandChanged, HandleUpdateEventNameCommand);
            eventNameCommand.LabelTitle = LocalizedStrings.CreateUserEventNodeViewModel_EventNameCommandName;
            // This id must stay unique among shell commands, because the command is registered by
            // it.
            eventNameCommand.UniqueId = "NI.CreateUserEventNodeViewModel:EventNameCommand";
            eventNameCommand.UIType = "textBox";
            EventNameCommand = eventNameCommand;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CreateUserEventViewModel"/> class.
        /// </summary>
        /// <param name="element">The element.</param>
        public CreateUserEventViewModel(CreateUserEvent element)
            : base(element)
        {
        }

        /// <inheritdoc />
        protected override ResourceUri ForegroundUri
            => new(this, "Design/Resources/CreateUserEventNode");

        /// <inheritdoc/>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);
            // The name box goes into the Behavior group of the configuration pane, after whatever
            // content the base class adds.
            using (context.AddConfigurationPaneContent())
            using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
            {    
                context.Add(EventNameCommand);
            }
        }

        /// <summary>
        /// Handles the event name command executed.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <param name="selection">The selection.</param>
        /// <param name="host">The host.</param>
        /// <param name="site">The site.</param>
        private static void HandleEventNameCommandChanged(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var textParameter = parameter as TextCommandParameter;
            // Only Create User Event models in the selection are renamed, and any other selected
            // node is ignored.
            var userEvents = ShellCommandHelpers.GetSelectedModels<CreateUserEvent>(selection);
            if (userEvents.Any())
            {
                // A single transaction covers every selected node, so one undo restores all of the
                // names together.
                using (var transaction = userEvents.First().TransactionManager.BeginTransaction("Set Name", TransactionPurpose.User))
                {
                    userEvents.ForEach(m => m.EventName = textParameter.Text);
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Handles the update event name command.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <param name="selection">The selection.</param>
        /// <param name="host">The host.</param>
        /// <param name="site">The site.</param>
        /// <returns>True is the command can be executed successfully otherwise False.</returns>
        private static bool HandleUpdateEventNameCommand(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var commandParameter = parameter as TextCommandParameter;
            if (commandParameter != null)
            {
                // With a mixed selection the helper decides what shows in the box, and this code
                // does not pick a value itself.
                var value = ShellCommandHelpers.GetSelectedValueClass<CreateUserEvent, string>(selection, m => m.EventName);
                commandParameter.Text = value;
            }

            // This always returns true, so the command stays enabled whenever it is shown.
            return true;
        }
    }
}
