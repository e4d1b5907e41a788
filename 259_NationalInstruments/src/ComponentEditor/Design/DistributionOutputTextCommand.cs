using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using System;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Extension of DistributionOutputCommand to be used with models of type string
    /// </summary>
    public class DistributionOutputTextCommand : DistributionOutputCommand<string>
    {
        /// <summary>
        /// Creates an instance of DistributionOutputTextCommand with default execute and canExecute handlers.
        /// </summary>
        /// <param name="property">String property</param>
        public DistributionOutputTextCommand(PropertySymbol property)
            : this(property, null) { }

        /// <summary>
        /// Creates an instance of DistributionOutputTextCommand with default canExecute handler.
        /// </summary>
        /// <param name="property">String property</param>
        /// <param name="execute">Handler triggered when the command is executed.</param>
        public DistributionOutputTextCommand(PropertySymbol property, ExecuteDistributionOutputCommandHandler execute)
            : this(property, execute, null) { }

        /// <summary>
        /// Creates an instance of DistributionOutputTextCommand.
        /// </summary>
        /// <param name="property">String property</param>
        /// <param name="execute">Handler triggered when the command is executed.</param>
        /// <param name="canExecute">Handler triggered to determine if the command can execute.</param>
        public DistributionOutputTextCommand(PropertySymbol property, ExecuteDistributionOutputCommandHandler execute, CanExecuteDistributionOutputCommandHandler canExecute)
            : base(property,
                    execute ?? HandleSetTextCommandHelper,
                    canExecute ?? CanSetTextCommandHelper)
        {
        }

        #region Helpers

        /// <summary>
        /// Helper method for setting the test of a text command.
        /// </summary>
        public static void HandleSetTextCommandHelper(ICommandParameter parameter, PropertySymbol propertySymbol)
        {
            // The value written to the model is the text held by the command parameter.
            HandleSetCommandHelper(parameter, propertySymbol, TextCommandParameter.GetText);
        }

        /// <summary>
        /// Helper method for determining canSet operation of a text command.
        /// </summary>
        public static bool CanSetTextCommandHelper(ICommandParameter parameter, PropertySymbol propertySymbol)
        {
            // Passing null means no extra condition applies.
            return CanSetTextCommandHelper(parameter, propertySymbol, null);
        }

        /// <summary>
        /// Helper method for determining canSet operation of a text command.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <param name="propertySymbol">The property.</param>
        /// <param name="additionalCanExecute">Optional extra logic to apply in this method before executing the rest of the logic. If this predicate returns false this function will also return false.</param>
        public static bool CanSetTextCommandHelper(ICommandParameter parameter, PropertySymbol propertySymbol, Predicate<ICommandParameter> additionalCanExecute)
        {
            // When the command is enabled, the current string value is copied into the text
            // parameter.
            return CanSetCommandHelper(parameter, propertySymbol, additionalCanExecute, TextCommandParameter.SetText);
        }
        #endregion
    }
}
