/*
 * Base relay command that edits one attached property of type T on a distribution output. The
 * constructor wraps the execute and can-execute handlers so they receive the property symbol in
 * place of host and site. It also checks that the property's value type is exactly T. Static
 * helpers read and write the value on a DistributionOutputViewModel passed as the command
 * parameter. The can-set helper pushes the current value to the UI through a setter, but only when
 * the property is allowed.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Shell;
using System;
using System.Linq;

namespace NationalInstruments.ComponentEditor.Design
{
    public abstract class DistributionOutputCommand<T> : DistributionShellRelayCommand
    {
        protected DistributionOutputCommand(PropertySymbol property, ExecuteDistributionOutputCommandHandler execute, CanExecuteDistributionOutputCommandHandler canExecute)
       : base((p, h, s) => execute(p, property), (p, h, s) => canExecute(p, property))
        {
            Verifier.VerifyArgumentIsNotNull(property, nameof(property));
            // The types must be equal: a property of type int fails for T of object, so subtypes
            // do not pass.
            Verifier.Verify(property, p => p.ValueType == typeof(T), ExceptionGenerator.ArgumentMessage, nameof(property),
                $"{nameof(DistributionOutputPropertyCommand<T>)}<{typeof(T)}>: Data type of property {property.FullyQualifiedName} is not correct: ${property.ValueType}.");
            Verifier.VerifyArgumentIsNotNull(execute, nameof(execute));
            Verifier.VerifyArgumentIsNotNull(canExecute, nameof(canExecute));
        }

        public bool RefreshCommandsAfterExecute { get; set; }

        /// <summary>
        /// The refresh runs after the base execution. When the flag is set, it expects a
        /// SelectionCommandParameter service on the parameter.
        /// </summary>
        public override void Execute(object parameter, object target)
        {
            base.Execute(parameter, target);
            if (RefreshCommandsAfterExecute)
            {
                parameter.QueryService<SelectionCommandParameter>().FirstOrDefault().Site.RefreshCommandContent(RefreshCommandOption.All);
            }
        }

        /// <summary>
        /// For a parameter that isn't a DistributionOutputViewModel, the getter is never called and
        /// nothing is set.
        /// </summary>
        public static void HandleSetCommandHelper(ICommandParameter parameter, PropertySymbol propertySymbol, Func<ICommandParameter, T> getter)
        {
            (parameter.Parameter as DistributionOutputViewModel)?.SetAttachedPropertyValue(propertySymbol, getter(parameter));
        }

        public static bool CanSetCommandHelper(ICommandParameter parameter, PropertySymbol propertySymbol, Action<ICommandParameter, T> setter)
        {
            return CanSetCommandHelper(parameter, propertySymbol, null, setter);
        }

        public static bool CanSetCommandHelper(ICommandParameter parameter, PropertySymbol propertySymbol, Predicate<ICommandParameter> additionalCanExecute, Action<ICommandParameter, T> setter)
        {
            var outputViewModel = parameter.Parameter as DistributionOutputViewModel;
            // A null predicate means no extra condition.
            additionalCanExecute ??= (p => true);
            // Both the view model's own permission and the extra predicate must pass; with no
            // output view model the result is false.
            var allowed = outputViewModel?.IsAttachedPropertyAllowed(propertySymbol) == true && additionalCanExecute(parameter);
            if (allowed)
            {
                // The current value is read and handed to the setter only when allowed, so a
                // disallowed command leaves the UI value untouched.
                setter(parameter, outputViewModel.GetAttachedPropertyValue<T>(propertySymbol));
            }
            return allowed;
        }
    }
}
