using System;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Shell;

namespace NationalInstruments.MocCommon.Distributions.Design
{
    /// <summary>
    /// SelectionCommand that allows setting the value of type <typeparamref name="T"/> into named property using SetAttachedPropertyValue.
    /// </summary>
    /// <typeparam name="T">Type of Property Value</typeparam>
    /// <remarks><para/>Usage: Do not use default constructor.  Call constructor with all parameters instead.
    /// Use HandleSetCommandHelper and CanSetCommandHelper to do the error handling.  In both cases, the getter that is passed
    /// can depend on the parameter's (DistributionOutputSelectionControl) view model (DistributionOutputViewModel in this case)
    /// Example usage: <c>BulkExportParameters.MaxBulkExportEditorSize</c> (double value) and
    /// <c>BulkExportParameters.EnableMethodExportForAll</c> (bool value).
    /// </remarks>
    public abstract class DistributionOutputCommand<T> : DistributionShellRelayCommand
    {
        /// <summary><para/>Constructor.  Parameters are passed into its instance of SelectionControlCommands.
        /// <c>property</c> must be a valid property in the process model.</summary>
        protected DistributionOutputCommand(PropertySymbol property, ExecuteDistributionOutputCommandHandler execute, CanExecuteDistributionOutputCommandHandler canExecute)
        : base((p, h, s) => execute(p, property), (p, h, s) => canExecute(p, property))
        {
            // Rejects a property whose value type differs from T, so GetAttachedPropertyValue<T>
            // and the setter always agree on the type.
            Verifier.VerifyArgumentIsNotNull(property, "property");
            Verifier.Verify(property, x => x.ValueType == typeof(T),
                ExceptionGenerator.ArgumentMessage, "property",
                string.Format("DistributionOutputPropertyCommand<{0}>: Data type of property {1} is not correct: ${2}.",
                typeof(T), property.FullyQualifiedName, property.ValueType));

            Verifier.VerifyArgumentIsNotNull(execute, "execute");
            Verifier.VerifyArgumentIsNotNull(canExecute, "canExecute");
        }

        /// <summary>
        /// True if commands should be refreshed after execution.
        /// </summary>
        public bool RefreshCommandsAfterExecute { get; set; }

        ///<inheritdoc/>
        public override void Execute(object parameter, object target)
        {
            base.Execute(parameter, target);
            if (RefreshCommandsAfterExecute)
            {
                // Expects a SelectionCommandParameter among the parameter's services whenever
                // refresh is enabled. Without one, FirstOrDefault yields null and reading Site
                // throws.
                var site = parameter.QueryService<SelectionCommandParameter>().FirstOrDefault().Site;
                site.RefreshCommandContent(RefreshCommandOption.Invalidate);
            }
        }

        /// <summary>
        /// Implement this for a RelayCommand handler in the derived type's constructor.  The getter and propertySymbol should be supplied in the
        /// derived type's constructor.
        /// </summary>
        public static void HandleSetCommandHelper(ICommandParameter parameter, PropertySymbol propertySymbol, Func<ICommandParameter, T> getter)
        {
            // The public overload never refreshes command content after setting the value.
            HandleSetCommandHelper(parameter, propertySymbol, getter, false);
        }
        
        internal static void HandleSetCommandHelper(ICommandParameter parameter, PropertySymbol propertySymbol, Func<ICommandParameter, T> getter, bool refreshCommandContent)
        {
            // Does nothing when the parameter is not an output view model, so the getter is not
            // called either.
            var viewModel = parameter.Parameter as DistributionOutputViewModel;
            viewModel?.SetAttachedPropertyValue(propertySymbol, getter(parameter), refreshCommandContent);
        }

        /// <summary>
        /// Implement this for a RelayCommand can execute handler in the derived type's constructor.  The setter and propertySymbol should
        /// be supplied in the derived type's constructor.  This simply (a) calls IsAttachedPropertyAllowed, (b) then calls setter (in the case
        /// the command can execute).
        /// </summary>
        public static bool CanSetCommandHelper(ICommandParameter parameter, PropertySymbol propertySymbol, Action<ICommandParameter, T> setter)
        {
            return CanSetCommandHelper(parameter, propertySymbol, null, setter);
        }
        
        /// <summary>
        /// Implement this for a RelayCommand can execute handler in the derived type's constructor.  The setter and propertySymbol should
        /// be supplied in the derived type's constructor.  This calls IsAttachedPropertyAllowed and <c>additionalCanExecute</c>, then
        /// setter (only in the case where the command can execute). 
        /// </summary>
        public static bool CanSetCommandHelper(ICommandParameter parameter, PropertySymbol propertySymbol, Predicate<ICommandParameter> additionalCanExecute, Action<ICommandParameter, T> setter)
        {
            var viewModel = parameter.Parameter as DistributionOutputViewModel;
            // A missing extra predicate counts as always true, so only the attached-property
            // permission decides.
            additionalCanExecute = additionalCanExecute ?? (p => true);
            // The extra predicate is evaluated only when the property is allowed, because &&
            // short-circuits.
            var canExecute = viewModel?.IsAttachedPropertyAllowed(propertySymbol) == true && additionalCanExecute(parameter);
            if (canExecute)
            {
                // Pushes the current stored value into the control's state, and only when the
                // command is enabled.
                setter(parameter, viewModel.GetAttachedPropertyValue<T>(propertySymbol));
            }

            return canExecute;
        }
    }
}
