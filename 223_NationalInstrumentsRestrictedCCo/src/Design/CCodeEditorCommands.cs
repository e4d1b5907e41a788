using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted.CCode.Debugging;
using NationalInstruments.Restricted.CCode.Resources;
using NationalInstruments.Shell;
using NationalInstruments.TextCode.Design;
using NationalInstruments.TextCode.SourceModel;

namespace NationalInstruments.Restricted.CCode.Design
{
    /// <summary>
    /// Shared commands for the CCode editor.
    /// </summary>
    internal static class CCodeEditorCommands
    {
        /// <summary>
        /// Add expression command.
        /// </summary>
        public static readonly ICommandEx AddExpressionCommand;

        /// <summary>
        /// Run to cursor command.
        /// </summary>
        public static readonly ICommandEx RunToCursorCommand;

        /// <summary>
        /// Set next statement command.
        /// </summary>
        public static readonly ICommandEx SetNextStatementCommand;

        /// <summary>
        /// The add expression command execution handler.
        /// </summary>
        /// <param name="parameter">The current selection.</param>
        /// <param name="host">The composition host.</param>
        /// <param name="site">The document edit site.</param>
        private static void ExecuteAddExpressionCommand(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // A target exists only when the visual's command target is a TextCodeNodeControl whose
            // view model is a CNodeViewModel.
            var expressionCommandTarget = FindExpressionCommandTarget(parameter);
            if (expressionCommandTarget != null)
            {
                var expression = expressionCommandTarget.AddExpression();
                // AddExpression may return null, in which case nothing is shown.
                if (expression != null)
                {
                    expression.Show(site);
                }
            }
        }

        /// <summary>
        /// Determines whether the add expression command can execute.
        /// </summary>
        /// <param name="parameter">The current selection.</param>
        /// <param name="host">The composition host.</param>
        /// <param name="site">The document edit site.</param>
        /// <returns>True if the command can execute, false otherwise.</returns>
        private static bool CanExecuteAddExpressionCommand(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var expressionCommandTarget = FindExpressionCommandTarget(parameter);
            // This uses the same lookup as the execute handler, so the command is enabled exactly
            // when execution can find a target.
            return expressionCommandTarget != null && expressionCommandTarget.CanAddExpression();
        }

        /// <summary>
        /// Finds the expression command target in a command parameter.
        /// </summary>
        /// <param name="param">The command parameter.</param>
        /// <returns>The expression command target, or null if there is none.</returns>
        private static IExpressionCommandTarget FindExpressionCommandTarget(ICommandParameter param)
        {
            // A missing visual or command target yields null, which disables the add expression
            // command.
            if (param.AssociatedVisual == null || param.AssociatedVisual.CommandTarget == null)
            {
                return null;
            }

            var textCodeNodeControl = param.AssociatedVisual.CommandTarget as TextCodeNodeControl;
            if (textCodeNodeControl != null)
            {
                var viewModel = textCodeNodeControl.TextNodeViewModel as CNodeViewModel;
                if (viewModel != null)
                {
                    return viewModel;
                }
            }

            return null;
        }

        /// <summary>
        /// Static constructor.
        /// </summary>
        static CCodeEditorCommands()
        {
            // Only AddExpression gets handlers here. RunToCursor and SetNextStatement are created
            // as routed commands without handlers, so their behavior comes from wherever they are
            // bound. The large and small images load the same 32x32 file.
            AddExpressionCommand = new ShellRelayCommand(ExecuteAddExpressionCommand, CanExecuteAddExpressionCommand)
            {
                UniqueId = "NI.CCodeEditorCommands:AddExpression",
                LabelTitle = CNodeStrings.AddExpression,
                LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(CCodeEditorCommands), "Resources/Images/add_expression_32x32.png"),
                SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(CCodeEditorCommands), "Resources/Images/add_expression_32x32.png"),
            };
            RunToCursorCommand = new ShellRoutedCommand()
            {
                UniqueId = "NI.CCodeEditorCommands:RunToCursor",
                LabelTitle = CNodeStrings.RunToCursor,
                LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(CCodeEditorCommands), "Resources/Images/run_to_cursor_32x32.png"),
                SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(CCodeEditorCommands), "Resources/Images/run_to_cursor_32x32.png"),
            };
            SetNextStatementCommand = new ShellRoutedCommand()
            {
                UniqueId = "NI.CCodeEditorCommands:SetNextStatement",
                LabelTitle = CNodeStrings.SetNextStatement,
                LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(CCodeEditorCommands), "Resources/Images/set_next_statement_32x32.png"),
                SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(CCodeEditorCommands), "Resources/Images/set_next_statement_32x32.png"),
            };
        }
    }
}
