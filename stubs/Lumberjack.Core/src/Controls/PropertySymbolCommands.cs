// Stand-in for the data-logging program's core (D21): the property symbol commands the DAQmx and calculated-channel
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
        protected override void SetErrorMessage(IMessage message, ICommandParameter parameter)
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
