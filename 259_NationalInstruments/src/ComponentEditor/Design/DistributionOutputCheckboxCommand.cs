using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using System;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Extension of DistributionOutputCommand to be used with models of type bool
    /// </summary>
    public class DistributionOutputCheckboxCommand : DistributionOutputCommand<bool>
    {

        /// <summary>
        /// Creates an instance of DistributionOutputCheckboxCommand with default execute and canExecute handlers.
        /// </summary>
        /// <param name="property">Boolean property</param>
        public DistributionOutputCheckboxCommand(PropertySymbol property)
            : this(property, null) { }

        /// <summary>
        /// Creates an instance of DistributionOutputCheckboxCommand with default canExecute handler.
        /// </summary>
        /// <param name="property">Boolean property</param>
        /// <param name="execute">Handler triggered when the command is executed.</param>
        public DistributionOutputCheckboxCommand(PropertySymbol property, ExecuteDistributionOutputCommandHandler execute)
            : this(property, execute, null) { }

        /// <summary>
        /// Creates an instance of DistributionOutputCheckboxCommand.
        /// </summary>
        /// <param name="property">Boolean property</param>
        /// <param name="execute">Handler triggered when the command is executed.</param>
        /// <param name="canExecute">Handler triggered to determine if the command can execute.</param>
        public DistributionOutputCheckboxCommand(PropertySymbol property, ExecuteDistributionOutputCommandHandler execute, CanExecuteDistributionOutputCommandHandler canExecute)
            : base(property,
                    execute ?? HandleSetCheckboxCommandHelper,
                    canExecute ?? CanSetCheckboxCommandHelper)
        {
        }

        #region Helpers
        /// <summary>
        /// Helper method for setting the test of a command.
        /// </summary>
        public static void HandleSetCheckboxCommandHelper(ICommandParameter parameter, PropertySymbol propertySymbol)
        {
            // The default comes from the property for this output; when the parameter is unchecked
            // or indeterminate, that default is written instead. This requires the parameter to
            // wrap a DistributionOutputViewModel.
            bool defaultValue = (bool)propertySymbol.GetDefaultValue(((DistributionOutputViewModel)parameter.Parameter).DistributionOutput);
            // The getter ignores its argument's outer shape and reads the check state from the
            // parameter it is given.
            HandleSetCommandHelper(parameter, propertySymbol, p => CheckableCommandParameter.IsCheckedOrDefault(p, defaultValue));
        }

        /// <summary>
        /// Helper method for determining canSet operation of a command.
        /// </summary>
        public static bool CanSetCheckboxCommandHelper(ICommandParameter parameter, PropertySymbol propertySymbol)
        {
            return CanSetCheckboxCommandHelper(parameter, propertySymbol, null);
        }

        /// <summary>
        /// Helper method for determining canSet operation of a command.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <param name="propertySymbol">The property.</param>
        /// <param name="additionalCanExecute">Optional extra logic to apply in this method before executing the rest of the logic. If this predicate returns false this function will also return false.</param>
        public static bool CanSetCheckboxCommandHelper(ICommandParameter parameter, PropertySymbol propertySymbol, Predicate<ICommandParameter> additionalCanExecute)
        {
            // When the command is enabled, the stored bool sets the checkbox state.
            return CanSetCommandHelper(parameter, propertySymbol, additionalCanExecute,
                (p, v) => CheckableCommandParameter.SetChecked(p, v));
        }
        #endregion
    }
}
