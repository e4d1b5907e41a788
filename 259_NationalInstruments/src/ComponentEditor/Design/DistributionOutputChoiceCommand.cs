using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Extension of DistributionOutputCommand to be used with models that become the value of a Choice
    /// </summary>
    public class DistributionOutputChoiceCommand<T> : DistributionOutputCommand<T>
    {
        /// <summary>
        /// Creates an instance of DistributionOutputChoiceCommand with default execute and canExecute handlers.
        /// </summary>
        /// <param name="property">Dynamic property that the choice command's value is associated with.</param>
        public DistributionOutputChoiceCommand(PropertySymbol property)
            : this(property, null)
        {
        }

        /// <summary>
        /// Creates an instance of DistributionOutputChoiceCommand with default canExecute handler.
        /// </summary>
        /// <param name="property">Dynamic property that the choice command's value is associated with.</param>
        /// <param name="execute">Handler triggered when the command is executed.</param>
        public DistributionOutputChoiceCommand(PropertySymbol property, ExecuteDistributionOutputCommandHandler execute)
            : this(property, execute, null)
        {
        }

        /// <summary>
        /// Creates an instance of DistributionOutputChoiceCommand.
        /// </summary>
        /// <param name="property">Dynamic property that the choice command's value is associated with.</param>
        /// <param name="execute">Handler triggered when the command is executed.</param>
        /// <param name="canExecute">Handler triggered to determine if the command can execute.</param>
        public DistributionOutputChoiceCommand(PropertySymbol property, ExecuteDistributionOutputCommandHandler execute, CanExecuteDistributionOutputCommandHandler canExecute)
            : base(property,
                    execute ?? HandleSetChoiceCommandHelper,
                    canExecute ?? CanSetChoiceCommandHelper)
        {
        }

        /// <summary>
        /// Helper method for setting the text of a choice command
        /// </summary>
        public static void HandleSetChoiceCommandHelper(ICommandParameter parameter, PropertySymbol propertySymbol)
        {
            // A choice parameter wraps the parameter that carries the view model, so the helper
            // receives the inner one; the chosen value is read from the outer one and cast to T,
            // which throws if the types differ.
            HandleSetCommandHelper((ICommandParameter)((ChoiceCommandParameter)parameter).Parameter, propertySymbol, _ => (T)ChoiceCommandParameter.GetChosen(parameter));
        }

        /// <summary>
        /// Helper method for determining if the control should be enabled
        /// </summary>
        public static bool CanSetChoiceCommandHelper(ICommandParameter parameter, PropertySymbol propertySymbol)
        {
            // The inner parameter decides whether the command is enabled, while the current value
            // is written back to the outer choice parameter.
            return CanSetCommandHelper((ICommandParameter)((ChoiceCommandParameter)parameter).Parameter, propertySymbol, (_, v) => ChoiceCommandParameter.SetChosen(parameter, v));
        }
    }
}
