// Stand-in for the data-logging program's core: the property symbol commands the DAQmx and calculated-channel
// providers (371, 372) derive their configuration commands from, written from their calls only, over the tree's own
// PropertySymbolCommand and its behaviors.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using NationalInstruments.CBSCommon.Controls.Factories;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Core.Controls
{
    /// <summary>
    /// A property symbol command that shows the message of its error behaviors next to its visual.
    /// </summary>
    public class PropertySymbolCommandWithErrors : PropertySymbolCommand
    {
        public PropertySymbolCommandWithErrors(PropertySymbol targetProperty, PropertySymbolDataModelCreator propertySymbolDataModelCreator)
            : base(targetProperty, propertySymbolDataModelCreator)
        {
        }

        /// <summary>
        /// Also adds <paramref name="attachBehavior"/> (e.g. the unit shown with the value), when there is one.
        /// </summary>
        public PropertySymbolCommandWithErrors(PropertySymbol targetProperty, IShellSelectionCommandAttachBehavior attachBehavior, PropertySymbolDataModelCreator propertySymbolDataModelCreator)
            : this(targetProperty, propertySymbolDataModelCreator)
        {
            if (attachBehavior != null)
            {
                AddBehavior(attachBehavior);
            }
        }

        /// <summary>
        /// Shows the message (null clears it) in the nearest error visual around the command's control.
        /// </summary>
        protected override void SetErrorMessage(IMessage message, ICommandParameter parameter) => ShowErrorMessage(message, parameter);

        internal static void ShowErrorMessage(IMessage message, ICommandParameter parameter)
        {
            var errorVisual = ErrorVisual.FindParentErrorVisual((parameter.AssociatedVisual as Control)?.Parent);
            if (errorVisual != null)
            {
                errorVisual.Message = message;
                errorVisual.ToolTip = message?.FormattedText;
            }
        }
    }

    /// <summary>
    /// A property symbol command whose value is chosen from a list: the choices that the selection allows.
    /// </summary>
    public abstract class EnumPropertySymbolCommand : PropertySymbolCommandWithErrors
    {
        protected EnumPropertySymbolCommand(PropertySymbol targetProperty, PropertySymbolDataModelCreator propertySymbolDataModelCreator)
            : base(targetProperty, propertySymbolDataModelCreator)
        {
        }

        /// <summary>
        /// Gets the choices offered for the selected models.
        /// </summary>
        public abstract IEnumerable<ChoiceCommandParameterChoice> GetChoices(IEnumerable<IViewModel> selection);

        /// <summary>
        /// Fills the choice parameter with the choices for the current selection, then asks the behaviors.
        /// </summary>
        public override bool CanExecute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var choiceParameter = parameter as ChoiceCommandParameter ?? parameter?.QueryService<ChoiceCommandParameter>().FirstOrDefault();
            if (choiceParameter != null)
            {
                choiceParameter.Choices = GetChoices(selection).ToList();
            }
            return base.CanExecute(parameter, selection, host, site);
        }
    }
}

namespace NationalInstruments.Lumberjack.Core.Controls
{
    /// <summary>
    /// The error behavior of a command on channels: the first message that one of the selected channels gives, shown with
    /// error severity where <see cref="ShowMessagesAsErrors"/> says so.
    /// </summary>
    public abstract class CompositeErrorMessageBehavior : IShellSelectionCommandErrorBehavior
    {
        protected virtual bool ShowMessagesAsErrors => false;

        protected abstract LumberjackMessage GetMessageFromChannel(ProcessingElementManagerFramework.SubsystemChannel channel, ShellSelectionCommand command);

        public IMessage GetErrorMessage(IEnumerable<IViewModel> selection, ShellSelectionCommand command)
        {
            var message = selection.Select(viewModel => viewModel.Model).OfType<ProcessingElementManagerFramework.SubsystemChannel>()
                .Select(channel => GetMessageFromChannel(channel, command)).FirstOrDefault(m => m != null);
            if (message != null && ShowMessagesAsErrors && message.Severity != MessageSeverity.Error)
            {
                return new Message(message, MessageSeverity.Error);
            }
            return message;
        }

        /// <summary>
        /// The messages placed on a channel in its file.
        /// </summary>
        protected static IEnumerable<LumberjackMessage> MessagesOf(ProcessingElementManagerFramework.SubsystemChannel channel) =>
            channel.MessageScope?.AllMessages.GetMessages(channel).OfType<LumberjackMessage>() ?? Enumerable.Empty<LumberjackMessage>();
    }

    /// <summary>
    /// Shows the message that a selected channel holds for this command (reported with the command's id).
    /// </summary>
    public class ErrorMessageByCommandIdBehavior : CompositeErrorMessageBehavior
    {
        protected override LumberjackMessage GetMessageFromChannel(ProcessingElementManagerFramework.SubsystemChannel channel, ShellSelectionCommand command) =>
            MessagesOf(channel).FirstOrDefault(message => message.CommandId != null && message.CommandId == command.UniqueId);
    }

    /// <summary>
    /// Shows the message of one category that a selected channel holds.
    /// </summary>
    public abstract class ErrorMessageByCategoryBehavior : CompositeErrorMessageBehavior
    {
        protected abstract string Category { get; }

        protected override LumberjackMessage GetMessageFromChannel(ProcessingElementManagerFramework.SubsystemChannel channel, ShellSelectionCommand command) =>
            MessagesOf(channel).FirstOrDefault(message => message.Category == Category);
    }

    /// <summary>
    /// A relay command on the selection whose error behavior's message is shown next to its control.
    /// </summary>
    public class ShellSelectionRelayCommandWithErrors : ShellSelectionRelayCommand
    {
        public ShellSelectionRelayCommandWithErrors(ExecuteHandler execute, CanExecuteHandler canExecute, IShellSelectionCommandErrorBehavior errorBehavior)
            : base(execute, canExecute)
        {
            AddBehavior(errorBehavior);
        }

        protected override void SetErrorMessage(IMessage message, ICommandParameter parameter) =>
            PropertySymbolCommandWithErrors.ShowErrorMessage(message, parameter);
    }
}

namespace NationalInstruments.Lumberjack.Core.Commands
{
    /// <summary>
    /// Sets the full name of the source that the selected consumer channels of type <typeparamref name="T"/> take their
    /// values from (their saved mapping alias).
    /// </summary>
    public abstract class SetMappedSourceAliasCommandBase<T> : Controls.PropertySymbolCommandWithErrors
        where T : ProcessingElementManagerFramework.ConsumerSubsystemChannel
    {
        protected SetMappedSourceAliasCommandBase(string uniqueId)
            : base(ProcessingElementManagerFramework.ConsumerSubsystemChannel.MappingAliasSymbol, UIModelPropertySymbolDataModel.GetCreator())
        {
            UniqueId = uniqueId;
        }
    }

    /// <summary>
    /// Renames the selected channels: sets the name the user gives a channel (its user alias).
    /// </summary>
    public class SetFullNameCommand : Controls.PropertySymbolCommandWithErrors
    {
        public SetFullNameCommand(string uniqueId)
            : base(ProcessingElementManagerFramework.SubsystemChannel.UserAliasSymbol, UIModelPropertySymbolDataModel.GetCreator())
        {
            UniqueId = uniqueId;
        }
    }
}
