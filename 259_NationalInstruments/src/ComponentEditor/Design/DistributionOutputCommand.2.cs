using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Shell;
using System;
using System.Linq;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Base class for commands operating on a DistributionOutput
    /// </summary>
    /// <typeparam name="T">Type of the attribute inside of the distribution output that we are interested in</typeparam>
    public abstract class DistributionOutputCommand<T> : DistributionShellRelayCommand
    {
        /// <summary>
        /// Initializes a new instance of <see cref="DistributionOutputCommand{T}"/> with the specified
        /// data type.
        /// </summary>
        /// <param name="property">Property</param>
        /// <param name="execute">The execute.</param>
        /// <param name="canExecute">The can execute.</param>
        /// <exception cref="ArgumentNullException"><paramref name="property"/> is null.</exception>
        protected DistributionOutputCommand(PropertySymbol property, ExecuteDistributionOutputCommandHandler execute, CanExecuteDistributionOutputCommandHandler canExecute) :
            base((p, h, s) => execute((ICommandParameter)p, property), (p, h, s) => canExecute((ICommandParameter)p, property))
        {
            // The lambdas above capture execute and canExecute, so a null handler would only fail
            // later, when invoked; these checks make it fail at construction.
            Verifier.VerifyArgumentIsNotNull(property, nameof(property));
            // The property's value type must be exactly T; a derived or nullable type is rejected.
            Verifier.Verify(
                property,
                p => p.ValueType == typeof(T),
                ExceptionGenerator.ArgumentMessage,
                "property",
                string.Format("DistributionOutputPropertyCommand<{0}>: Data type of property {1} is not correct: ${2}.", typeof(T), property.FullyQualifiedName, property.ValueType));
            Verifier.VerifyArgumentIsNotNull(execute, nameof(execute));
            Verifier.VerifyArgumentIsNotNull(canExecute, nameof(canExecute));
        }

        /// <summary>
        /// True if we should issue a refresh command content call for the document after the command is executed.
        /// </summary>
        public bool RefreshCommandsAfterExecute { get; set; }

        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <param name="parameter">The parameter passed to the command.</param>
        /// <param name="target">The target argument passed to the command.</param>
        public override void Execute(object parameter, object target)
        {
            // The refresh runs only after the base execute has applied the value.
            base.Execute(parameter, target);

            if (RefreshCommandsAfterExecute)
            {
                // This needs a SelectionCommandParameter service on the parameter; if none is
                // present, Site is read from null.
                var selectionCommandParameter = parameter.QueryService<NationalInstruments.Controls.Shell.SelectionCommandParameter>().FirstOrDefault();
                selectionCommandParameter.Site.RefreshCommandContent(RefreshCommandOption.Refresh);
            }
        }

        #region Helpers

        /// <summary>
        /// Helper method that performs HandleSetCommandHelper.
        /// This does all the generic stuff related with the value and only lets the child implement the part specific with retrieving the value.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <param name="propertySymbol">The instance path.</param>
        /// <param name="getter">Method that gets the value of the text to set.</param>
        public static void HandleSetCommandHelper(ICommandParameter parameter, PropertySymbol propertySymbol, Func<ICommandParameter, T> getter)
        {
            (parameter.Parameter as DistributionOutputViewModel)?.SetAttachedPropertyValue(propertySymbol, getter(parameter));
        }

        /// <summary>
        /// Helper method that performs CanSetCommandHelper
        /// This does all the generic stuff related with the value and only lets the child implement the part specific with getting/setting the value.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <param name="propertySymbol">The property.</param>
        /// <param name="setter">Method that attempts to set the value of the model element. First parameter is the command parameter, second parameter is the value we are trying to set.</param>
        public static bool CanSetCommandHelper(ICommandParameter parameter, PropertySymbol propertySymbol, Action<ICommandParameter, T> setter)
        {
            return CanSetCommandHelper(parameter, propertySymbol, null, setter);
        }

        /// <summary>
        /// Helper method that performs CanSetCommandHelper
        /// This does all the generic stuff related with the value and only lets the child implement the part specific with getting/setting the value.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <param name="propertySymbol">The property.</param>
        /// <param name="additionalCanExecute">Optional extra logic to apply in this method before executing the rest of the logic. If this predicate returns false this function will also return false.</param>
        /// <param name="setter">Method that attempts to set the value of the model element. First parameter is the command parameter, second parameter is the value we are trying to set.</param>
        public static bool CanSetCommandHelper(ICommandParameter parameter, PropertySymbol propertySymbol, Predicate<ICommandParameter> additionalCanExecute, Action<ICommandParameter, T> setter)
        {
            var viewModel = parameter.Parameter as DistributionOutputViewModel;
            // A missing predicate counts as always true.
            additionalCanExecute = additionalCanExecute ?? (_ => true);

            // The extra predicate runs only if the view model exists and the property is allowed.
            bool result = (viewModel?.IsAttachedPropertyAllowed(propertySymbol) == true) && additionalCanExecute(parameter);
            if (result)
            {
                // canExecute also pushes the current model value into the parameter, which keeps
                // the control in sync with the model while it is enabled.
                setter(parameter, viewModel.GetAttachedPropertyValue<T>(propertySymbol));
            }

            return result;
        }

        #endregion
    }
}
