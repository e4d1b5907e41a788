using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Restricted.MultirateDiagram.Resources;
using NationalInstruments.Restricted.MultirateDiagram.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Shell;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.ViewModel
{
    /// <summary>
    /// The view model for the Multirate Parameter Port node
    /// </summary>
    public class ParameterPortViewModel : DataPortViewModel
    {
        /// <summary>
        /// ParameterPortViewModel
        /// </summary>
        public ParameterPortViewModel(ParameterPort node)
            : base(node)
        {
        }

        /// <summary>
        /// Configuration command for domain.
        /// </summary>
        public static readonly ICommandEx ParameterDomainCommand;

        /// <summary>
        /// Static constructor
        /// </summary>
        static ParameterPortViewModel()
        {
            // Built once in the static constructor, so every parameter port shares one command
            // instance and one UniqueId.
            var executeHandler = new ShellSelectionRelayCommand.ExecuteHandler(OnExecuteParameterDomain);
            var canExecuteHandler = new ShellSelectionRelayCommand.CanExecuteHandler(CanExecuteParameterDomain);
            // The textBox UI edits Domain as free text. The string travels as the command
            // parameter value and is cast to String on execute.
            ParameterDomainCommand = new ShellSelectionRelayCommand(executeHandler, canExecuteHandler)
            {
                UniqueId = GeneralUtilities.GenerateUniqueCommandId("ParameterPort", "Domain"),
                LabelTitle = LocalizedStrings.ParameterPortViewModel_ParameterDomainCommand_Label,
                UIType = "textBox"
            };
        }

        /// <summary>
        /// Create configuration command presentation content for the view model.
        /// </summary>
        /// <param name="context">The context used to create the command presentation content.</param>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            CreateCommonCommandContent(context, true);

            using (context.AddConfigurationPaneContent())
            using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
            {
                // The domain box is placed in the Behavior group of the configuration pane.
                context.Add(ParameterDomainCommand);
            }
        }

        #region ViewModel Overrides

        /// <summary>
        /// Gets whether or not the parameter be changed to another direction.
        /// </summary>
        public override bool CanChangeDirection => false;

        /// <summary>
        /// Gets a brush reflecting the data type of this block.
        /// Overrides base data brush which returns the data type color.
        /// </summary>
        /// <value>The data type brush which is always Gray for parameter ports.</value>
        protected override Brush DataTypeBrush => PlatformBrushes.NIGrayNeutral68;

        #endregion


        #region Command Handlers

        /// <summary>
        /// Can execute handler for ParameterDomainCommand.
        /// </summary>
        private static bool CanExecuteParameterDomain(ICommandParameter parameter, System.Collections.Generic.IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Besides enabling the command, this loads the selection's domain into the text box.
            // It always returns true, so the command is enabled for any selection.
            MultirateCommandHelpers.SetParameterValue<ParameterPort>(parameter, selection, node => node.Domain);
            return true;
        }

        /// <summary>
        /// Domain command execution handler.
        /// </summary>
        private static void OnExecuteParameterDomain(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Ports that already hold the typed domain are skipped, and if all of them match no
            // transaction is made. No edit site is passed, so command content is not refreshed
            // here.
            MultirateCommandHelpers.TransactConfigurationValueChange<ParameterPort, String>(parameter, selection,
                node => node.Domain,
                (node, newValue) => node.Domain = newValue);
        }

        #endregion
    }
}
