using System;
using System.Linq.Expressions;
using NationalInstruments.Core;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.ComponentEditor.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Command for changing a distribution output string property value.
    /// </summary>
    public class DistributionOutputTextCommand : DistributionOutputCommand<string>
    {
        /// <summary>
        /// Initializes a new instance of the DistributionOutputTextCommand class.
        /// </summary>
        /// <param name="property">The property symbol for a string property we want to control with this command.</param>
        public DistributionOutputTextCommand(PropertySymbol property)
            : this(property, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the DistributionOutputTextCommand class.
        /// </summary>
        /// <param name="property">The property symbol for a string property we want to control with this command.</param>
        /// <param name="execute">
        /// This execute function is called as a last minute primer before 
        /// calling the default execute function for the distribution format.
        /// (Mostly this is used to block certain commands if a document edit
        /// is already uderway so that commands dependant on the same value
        /// are not allowed to start at the same time messing up the transaction
        /// being performed)
        /// </param>
        public DistributionOutputTextCommand(PropertySymbol property, ExecuteDistributionOutputCommandHandler execute)
            : this(property, execute, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the DistributionOutputTextCommand class.
        /// </summary>
        /// <param name="property">The property symbol for a string property we want to control with this command.</param>
        /// <param name="execute">
        /// This execute function is called as a last minute primer before 
        /// calling the default execute function for the distribution format.
        /// (Mostly this is used to block certain commands if a document edit
        /// is already uderway so that commands dependant on the same value
        /// are not allowed to start at the same time messing up the transaction
        /// being performed)
        /// </param>
        /// <param name="canExecute">
        /// This function is called first in order to disallow execution if false is
        /// returned.  (Mostly this is used to block certain commands if a document edit
        /// is already uderway so that commands dependant on the same value
        /// are not allowed to start at the same time messing up the transaction
        /// being performed).
        /// </param>
        public DistributionOutputTextCommand(PropertySymbol property, ExecuteDistributionOutputCommandHandler execute, CanExecuteDistributionOutputCommandHandler canExecute)
            : base(property, execute ?? HandleSetTextCommandHelper, canExecute ?? CanSetTextCommandHelper)
        {
        }

        /// <summary>
        /// This function will be called for the "execute" function should the
        /// execute function passed to the DistributionOutputTextCommand constructor
        /// be null.
        /// </summary>
        public static void HandleSetTextCommandHelper(ICommandParameter parameter, PropertySymbol propertySymbol)
        {
            // The value to apply is read from the parameter with TextCommandParameter.GetText. The
            // base helper receives that getter and decides how the value reaches the property.
            HandleSetCommandHelper(parameter, propertySymbol, TextCommandParameter.GetText);
        }

        /// <summary>
        /// This function will be called for the "canExecute" function should the
        /// canExecute function passed to the DistributionOutputTextCommand constructor
        /// be null.
        /// </summary>
        public static bool CanSetTextCommandHelper(ICommandParameter parameter, PropertySymbol propertySymbol)
        {
            // A null filter means only the base checks apply. Callers that need to narrow
            // canExecute further use the three-argument overload instead.
            return CanSetTextCommandHelper(parameter, propertySymbol, null);
        }

        /// <summary>
        /// This function will be called for the "canExecute" function should the
        /// canExecute function passed to the DistributionOutputTextCommand constructor
        /// be null.  It differs from the two argument version in that it allows for a
        /// third parameter to be passed that can further filter (additionally) what canExecute
        /// will pass through.
        /// </summary>
        public static bool CanSetTextCommandHelper(ICommandParameter parameter, PropertySymbol propertySymbol, Predicate<ICommandParameter> additionalCanExecute)
        {
            // TextCommandParameter.SetText is the callback through which the base helper writes a
            // value into the parameter. Which value it writes is decided by the base helper.
            return CanSetCommandHelper(parameter, propertySymbol, additionalCanExecute, TextCommandParameter.SetText);
        }
    }

    /// <summary>
    /// Command for changing a distribution element checkbox command.
    /// </summary>
    public class DistributionOutputCheckboxCommand : DistributionOutputCommand<bool>
    {
        /// <summary>
        /// Initializes a new instance of the DistributionOutputCheckboxCommand class.
        /// </summary>
        /// <param name="property">The property symbol for a boolean property we want to control with this command.</param>
        public DistributionOutputCheckboxCommand(PropertySymbol property)
            : this(property, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the DistributionOutputCheckboxCommand class.
        /// </summary>
        /// <param name="property">The property symbol for a boolean property we want to control with this command.</param>
        /// <param name="execute">
        /// This execute function is called as a last minute primer before 
        /// calling the default execute function for the distribution format.
        /// (Mostly this is used to block certain commands if a document edit
        /// is already uderway so that commands dependant on the same value
        /// are not allowed to start at the same time messing up the transaction
        /// being performed)
        /// </param>
        public DistributionOutputCheckboxCommand(PropertySymbol property, ExecuteDistributionOutputCommandHandler execute)
            : this(property, execute, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the DistributionOutputCheckboxCommand class.
        /// </summary>
        /// <param name="property">The property symbol for a boolean property we want to control with this command.</param>
        /// <param name="execute">
        /// This execute function is called as a last minute primer before 
        /// calling the default execute function for the distribution format.
        /// (Mostly this is used to block certain commands if a document edit
        /// is already uderway so that commands dependant on the same value
        /// are not allowed to start at the same time messing up the transaction
        /// being performed)
        /// </param>
        /// <param name="canExecute">
        /// This function is called first in order to disallow execution if false is
        /// returned.  (Mostly this is used to block certain commands if a document edit
        /// is already uderway so that commands dependant on the same value
        /// are not allowed to start at the same time messing up the transaction
        /// being performed).
        /// </param>
        public DistributionOutputCheckboxCommand(PropertySymbol property, ExecuteDistributionOutputCommandHandler execute, CanExecuteDistributionOutputCommandHandler canExecute)
            : base(property, execute ?? HandleSetCheckboxCommandHelper, canExecute ?? CanSetCheckboxCommandHelper)
        {
        }

        /// <summary>
        /// This function will be called for the "execute" function should the
        /// execute function passed to the DistributionOutputCheckboxCommand constructor
        /// be null.
        /// </summary>
        public static void HandleSetCheckboxCommandHelper(ICommandParameter parameter, PropertySymbol propertySymbol)
        {
            // This cast requires parameter.Parameter to be a DistributionOutputViewModel, or it
            // throws InvalidCastException. The default is looked up for this specific output and
            // unboxed to bool. A null or non-bool default throws here, before any value is
            // applied.
            var defaultValue = (bool)propertySymbol.GetDefaultValue(((DistributionOutputViewModel)parameter.Parameter).DistributionOutput);
            // The default is resolved once per execute, outside the lambda. IsCheckedOrDefault
            // receives it as its second argument whenever the getter is invoked.
            HandleSetCommandHelper(parameter, propertySymbol, p => CheckableCommandParameter.IsCheckedOrDefault(p, defaultValue));
        }

        /// <summary>
        /// This function will be called for the "canExecute" function should the
        /// canExecute function passed to the DistributionOutputCheckboxCommand constructor
        /// be null.
        /// </summary>
        public static bool CanSetCheckboxCommandHelper(ICommandParameter parameter, PropertySymbol propertySymbol)
        {
            // Same as the text command: a null filter leaves only the base checks in force.
            return CanSetCheckboxCommandHelper(parameter, propertySymbol, null);
        }

        /// <summary>
        /// This function will be called for the "canExecute" function should the
        /// canExecute function passed to the DistributionOutputCheckboxCommand constructor
        /// be null.  It differs from the two argument version in that it allows for a
        /// third parameter to be passed that can further filter (additionally) what canExecute
        /// will pass through.
        /// </summary>
        public static bool CanSetCheckboxCommandHelper(ICommandParameter parameter, PropertySymbol propertySymbol, Predicate<ICommandParameter> additionalCanExecute)
        {
            // The lambda adapts CheckableCommandParameter.SetChecked to the setter shape the base
            // helper expects. The value it receives is typed bool by the generic argument.
            return CanSetCommandHelper(parameter, propertySymbol, additionalCanExecute, (p, v) => CheckableCommandParameter.SetChecked(p, v));
        }
    }

    /// <summary>
    /// Command for changing a distribution element choice command.
    /// </summary>
    /// <typeparam name="T">The type of the Choice to update.</typeparam>
    public class DistributionOutputChoiceCommand<T> : DistributionOutputCommand<T>
    {
        /// <summary>
        /// Initializes a new instance of the DistributionOutputChoiceCommand class.
        /// </summary>
        /// <param name="property">The property symbol for a property we want to control with this command.</param>
        public DistributionOutputChoiceCommand(PropertySymbol property)
            : this(property, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the DistributionOutputChoiceCommand class.
        /// </summary>
        /// <param name="property">The property symbol for a property we want to control with this command.</param>
        /// <param name="execute">
        /// This execute function is called as a last minute primer before 
        /// calling the default execute function for the distribution format.
        /// (Mostly this is used to block certain commands if a document edit
        /// is already uderway so that commands dependant on the same value
        /// are not allowed to start at the same time messing up the transaction
        /// being performed)
        /// </param>
        public DistributionOutputChoiceCommand(PropertySymbol property, ExecuteDistributionOutputCommandHandler execute)
            : this(property, execute, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the DistributionOutputChoiceCommand class.
        /// </summary>
        /// <param name="property">The property symbol for a property we want to control with this command.</param>
        /// <param name="execute">
        /// This execute function is called as a last minute primer before 
        /// calling the default execute function for the distribution format.
        /// (Mostly this is used to block certain commands if a document edit
        /// is already uderway so that commands dependant on the same value
        /// are not allowed to start at the same time messing up the transaction
        /// being performed)
        /// </param>
        /// <param name="canExecute">
        /// This function is called first in order to disallow execution if false is
        /// returned.  (Mostly this is used to block certain commands if a document edit
        /// is already uderway so that commands dependant on the same value
        /// are not allowed to start at the same time messing up the transaction
        /// being performed).
        /// </param>
        public DistributionOutputChoiceCommand(PropertySymbol property, ExecuteDistributionOutputCommandHandler execute, CanExecuteDistributionOutputCommandHandler canExecute)
            : base(property, execute ?? HandleSetChoiceCommandHelper, canExecute ?? CanSetChoiceCommandHelper)
        {
        }

        /// <summary>
        /// This function will be called for the "execute" function should the
        /// execute function passed to the DistributionOutputChoiceCommand constructor
        /// be null.
        /// </summary>
        public static void HandleSetChoiceCommandHelper(ICommandParameter parameter, PropertySymbol propertySymbol)
        {
            // A ChoiceCommandParameter wraps the real command parameter. The wrapped one, from
            // .Parameter, is what the base helper acts on. The chosen value is still read from the
            // outer wrapper that the lambda captures, and the lambda ignores its own argument.
            // Both casts throw InvalidCastException if the parameter has a different shape. The
            // cast to T throws if the chosen value is not a T; for value types the boxed type must
            // match exactly.
            HandleSetCommandHelper((ICommandParameter)((ChoiceCommandParameter)parameter).Parameter, propertySymbol, _ => (T)ChoiceCommandParameter.GetChosen(parameter));
        }

        /// <summary>
        /// This function will be called for the "canExecute" function should the
        /// canExecute function passed to the DistributionOutputChoiceCommand constructor
        /// be null.
        /// </summary>
        public static bool CanSetChoiceCommandHelper(ICommandParameter parameter, PropertySymbol propertySymbol)
        {
            // The same unwrapping applies here. The base helper checks the inner parameter, but
            // SetChosen writes into the outer wrapper. Unlike the text and checkbox commands,
            // there is no overload here that takes an extra canExecute filter.
            return CanSetCommandHelper((ICommandParameter)((ChoiceCommandParameter)parameter).Parameter, propertySymbol, (_, v) => ChoiceCommandParameter.SetChosen(parameter, v));
        }
    }
}
