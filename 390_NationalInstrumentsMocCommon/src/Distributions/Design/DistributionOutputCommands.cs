using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using System;

namespace NationalInstruments.MocCommon.Distributions.Design
{
    /// <summary>
    /// Implements a DistributionOutputTextCommand.
    /// </summary>
    public class DistributionOutputTextCommand : DistributionOutputCommand<string>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DistributionOutputTextCommand"/> class.
        /// </summary>
        /// <param name="property">The PropertySymbol to assume for this instance.</param>
        public DistributionOutputTextCommand(PropertySymbol property)
            : this(property, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DistributionOutputTextCommand"/> class.
        /// </summary>
        /// <param name="property">The PropertySymbol to assume for this instance.</param>
        /// <param name="execute">The Command Handler to use for execution.</param>
        public DistributionOutputTextCommand(PropertySymbol property, ExecuteDistributionOutputCommandHandler execute)
            : this(property, execute, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DistributionOutputTextCommand"/> class.
        /// </summary>
        /// <param name="property">The PropertySymbol to assume for this instance.</param>
        /// <param name="execute">The Command Handler to use for execution.</param>
        /// <param name="canExecute">The Command Handler to use for determining executabilty.</param>
        public DistributionOutputTextCommand(PropertySymbol property, ExecuteDistributionOutputCommandHandler execute, CanExecuteDistributionOutputCommandHandler canExecute)
            : base(property, execute ?? new ExecuteDistributionOutputCommandHandler(HandleSetTextCommandHelper), canExecute ?? new CanExecuteDistributionOutputCommandHandler(CanSetTextCommandHelper))
        {
        }

        /// <summary>
        /// Handles the set text command.
        /// </summary>
        /// <param name="parameter">The command parameter.</param>
        /// <param name="propertySymbol">The property to set.</param>
        public static void HandleSetTextCommandHelper(ICommandParameter parameter, PropertySymbol propertySymbol)
        {
            // This goes through the same base helper as the checkbox path but passes no refresh
            // argument.
            HandleSetCommandHelper(parameter, propertySymbol, TextCommandParameter.GetText);
        }

        /// <summary>
        /// Determines whether the set text command can be executed.
        /// </summary>
        /// <param name="parameter">The command parameter.</param>
        /// <param name="propertySymbol">The property to set.</param>
        /// <returns>True if the command can be executed, false otherwise.</returns>
        public static bool CanSetTextCommandHelper(ICommandParameter parameter, PropertySymbol propertySymbol)
        {
            // This has the two-argument shape the constructors expect, so it can stand in when
            // canExecute is null. It adds no predicate of its own.
            return CanSetTextCommandHelper(parameter, propertySymbol, null);
        }

        /// <summary>
        /// Determines whether the set text command can be executed.
        /// </summary>
        /// <param name="parameter">The command parameter.</param>
        /// <param name="propertySymbol">The property to set.</param>
        /// <param name="additionalCanExecute">Additional requirements that must be met for the command to be executable.</param>
        /// <returns>True if the command can be executed, false otherwise.</returns>
        public static bool CanSetTextCommandHelper(ICommandParameter parameter, PropertySymbol propertySymbol, Predicate<ICommandParameter> additionalCanExecute)
        {
            // TextCommandParameter.SetText is the write-side partner of the GetText used when
            // handling. Changing one without the other breaks the round trip between property and
            // text field.
            return CanSetCommandHelper(parameter, propertySymbol, additionalCanExecute, TextCommandParameter.SetText);
        }
    }

    /// <summary>
    /// Implements a DistributionOutputCheckboxCommand.
    /// </summary>
    public class DistributionOutputCheckboxCommand : DistributionOutputCommand<bool>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DistributionOutputCheckboxCommand"/> class.
        /// </summary>
        /// <param name="property">The PropertySymbol to assume for this instance.</param>
        public DistributionOutputCheckboxCommand(PropertySymbol property)
            : this(property, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DistributionOutputCheckboxCommand"/> class.
        /// </summary>
        /// <param name="property">The PropertySymbol to assume for this instance.</param>
        /// <param name="execute">The Command Handler to use for execution.</param>
        public DistributionOutputCheckboxCommand(PropertySymbol property, ExecuteDistributionOutputCommandHandler execute)
            : this(property, execute, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DistributionOutputCheckboxCommand"/> class.
        /// </summary>
        /// <param name="property">The PropertySymbol to assume for this instance.</param>
        /// <param name="execute">The Command Handler to use for execution.</param>
        /// <param name="canExecute">The Command Handler to use for determining executabilty.</param>
        public DistributionOutputCheckboxCommand(PropertySymbol property, ExecuteDistributionOutputCommandHandler execute, CanExecuteDistributionOutputCommandHandler canExecute)
            : base(property, execute ?? new ExecuteDistributionOutputCommandHandler(HandleSetCheckboxCommandHelper), canExecute ?? new CanExecuteDistributionOutputCommandHandler(CanSetCheckboxCommandHelper))
        {
        }

        /// <summary>
        /// Handles the set checkbox command.
        /// </summary>
        /// <param name="parameter">The command parameter.</param>
        /// <param name="propertySymbol">The property to set.</param>
        public static void HandleSetCheckboxCommandHelper(ICommandParameter parameter, PropertySymbol propertySymbol)
        {
            // The shorter overload never refreshes the command content. Callers that need the
            // content redrawn after the change must call the three-argument overload with true.
            HandleSetCheckboxCommandHelper(parameter, propertySymbol, false);
        }

        /// <summary>
        /// Handles the set checkbox command.
        /// </summary>
        /// <param name="parameter">The command parameter.</param>
        /// <param name="propertySymbol">The property to set.</param>
        /// <param name="refreshCommandContent">Whether or not to refresh the CommandContent.</param>
        public static void HandleSetCheckboxCommandHelper(ICommandParameter parameter, PropertySymbol propertySymbol, bool refreshCommandContent)
        {
            // The parameter must wrap a DistributionOutputViewModel, or the cast throws. The
            // property's default must be a non-null bool for this output, or unboxing throws. The
            // default is looked up per output, so two outputs can fall back to different values.
            var defaultValue = (bool)propertySymbol.GetDefaultValue(((DistributionOutputViewModel)parameter.Parameter).DistributionOutput);
            // When the box reports no definite state, the property's default is written instead of
            // guessing true or false. This keeps an unknown checkbox state from overwriting the
            // setting with an arbitrary value.
            HandleSetCommandHelper(parameter, propertySymbol, p => p.IsCheckedOrDefault(defaultValue), refreshCommandContent);
        }

        /// <summary>
        /// Determines whether the set checkbox command can be executed.
        /// </summary>
        /// <param name="parameter">The command parameter.</param>
        /// <param name="propertySymbol">The property to set.</param>
        /// <returns>True if the command can be executed, false otherwise.</returns>
        public static bool CanSetCheckboxCommandHelper(ICommandParameter parameter, PropertySymbol propertySymbol)
        {
            // This has the two-argument shape the constructors expect, so it can stand in when
            // canExecute is null. It adds no predicate of its own.
            return CanSetCheckboxCommandHelper(parameter, propertySymbol, null);
        }

        /// <summary>
        /// Determines whether the set checkbox command can be executed.
        /// </summary>
        /// <param name="parameter">The command parameter.</param>
        /// <param name="propertySymbol">The property to set.</param>
        /// <param name="additionalCanExecute">Additional requirements that must be met for the command to be executable.</param>
        /// <returns>True if the command can be executed, false otherwise.</returns>
        public static bool CanSetCheckboxCommandHelper(ICommandParameter parameter, PropertySymbol propertySymbol, Predicate<ICommandParameter> additionalCanExecute)
        {
            // The can-execute path is given a way to write a value into the checkbox parameter.
            // Handling is given a way to read the value out of it. Keep the two in step with each
            // other and with DistributionOutputCommand<bool>.
            return CanSetCommandHelper(parameter, propertySymbol, additionalCanExecute, (p, v) => p.SetChecked(v));
        }
    }
}
