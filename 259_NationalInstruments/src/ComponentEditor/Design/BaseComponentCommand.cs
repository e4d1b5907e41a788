using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Base class providing some common commands props (UsageOptions) and methods that derived classes may use.
    /// </summary>
    public class BaseComponentCommand : ShellRelayCommand
    {
        /// <summary>
        /// Places where a component command is used.
        /// </summary>
        protected enum ComponentCommandUsage
        {
            /// <summary> toolbar command usage </summary>
            ToolBarButton = 0,
            /// <summary>
            /// Member names become part of BuildComponentCommand unique ids, so renaming a member
            /// changes that command's id.
            /// </summary>
            ToolBarDropDownChoice,

            /// <summary>
            /// right rail command usage
            /// </summary>
            RightRailBuildGroup,
            RightRailDefaultGroup,
        }

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="execute">callback to execute</param>
        /// <param name="canExecute">callback to query if we can execute</param>
        protected BaseComponentCommand(ExecuteHandler execute, CanExecuteHandler canExecute)
            : base(execute, canExecute)
        {
        }

        /// <summary>
        /// Returns the component envoy held by the command's parameter.
        /// </summary>
        /// <param name="parameter">Command parameter must be provided by caller</param>
        /// <returns>Envoy of the component definition, or null if there isn't one</returns>
        protected static Envoy GetComponentEnvoy(ICommandParameter parameter)
        {
            // The cast below relies on this type check of the payload. The parameter itself must
            // not be null.
            Verifier.VerifyValueIsOfType<ComponentEditorViewModel>(parameter.Parameter, "Parameter");

            var viewModel = (ComponentEditorViewModel)parameter.Parameter;
            // Null when the view model has no component definition loaded. Callers must handle a
            // null envoy.
            return viewModel.ComponentDefinition?.ReferencingEnvoy;
        }

        /// <summary>
        /// Returns the command service associated with the command's parameter.
        /// </summary>
        /// <param name="parameter">Command parameter must be provided by caller</param>
        /// <returns>Component command service or null of there isn't one</returns>
        protected static ComponentOperationCommandService GetCommandService(ICommandParameter parameter)
        {
            var componentEnvoy = GetComponentEnvoy(parameter);
            // A null envoy gives null without calling GetService, so callers get null whenever no
            // component is open.
            return componentEnvoy == null ? null : ComponentOperationCommandService.GetService(componentEnvoy);
        }
    }
}
