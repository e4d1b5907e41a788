using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.TextCode.Design;
using System;
using System.Collections.Generic;
using System.Windows.Media;

namespace NationalInstruments.Restricted.TextCode.Editor.ViewModel.Internal
{
    /// <summary>
    /// Represents a Quanenia Action command that gets executed through Shell selection.
    /// </summary>
    internal class QuaneniaActionSelectionCommand : ShellSelectionCommand
    {
        #region Data Members

        private readonly IEditAction _action;
        private readonly Action<ICommandParameter> _canExecuteAction;

        #endregion

        #region Construction
        /// <summary>
        /// A no-op hook lets CanExecute call it without a null check.
        /// </summary>
        public QuaneniaActionSelectionCommand(string id, string label, string largeImageName, string smallImageName,
                                             IEditAction action)
            : this(id, label, largeImageName, smallImageName, action, cp => { })
        {
        }

        /// <summary>
        /// Constructs a <see cref="QuaneniaActionSelectionCommand"/>
        /// </summary>
        /// <param name="id">The action's ID</param>
        /// <param name="label">The specified string is desired label.</param>
        /// <param name="largeImageName">The file name to the button's large image - should be 32x32.</param>
        /// <param name="smallImageName">The file name to the button's small image - should be 16x16.</param>
        /// <param name="action">The <see cref="IEditAction"/> to be associated to this command.</param>
        /// <param name="canExecuteAction">A function to validate the current command.</param>
        public QuaneniaActionSelectionCommand(string id, string label, string largeImageName, string smallImageName,
                                             IEditAction action, Action<ICommandParameter> canExecuteAction)
        {
            _action = action;
            _canExecuteAction = canExecuteAction;
            LabelTitle = label;
            // The "as" cast gives a null image when the loaded resource is not an ImageSource.
            LargeImageSource = ResourceHelpers.LoadBitmapImage(this, largeImageName) as ImageSource;
            SmallImageSource = ResourceHelpers.LoadBitmapImage(this, smallImageName) as ImageSource;
            UniqueId = id;
        }
        #endregion

        /// <inheritdoc />
        public override bool CanExecute(ICommandParameter parameter, IEnumerable<IViewModel> selection,
                                        ICompositionHost host, DocumentEditSite site)
        {
            // The command stays disabled unless the selection resolves to a view model with an
            // active editor view.
            var can = false;
            const bool findInActive = true;
            var commandViewModel = selection.GetNodeDocumentCommandsViewModel(host, findInActive);
            if (commandViewModel != null && commandViewModel.ActiveEditorView != null)
            {
                can = _action.CanExecute(commandViewModel.ActiveEditorView);
            }

            // This is a copout for now.  CanExecute should be pure and shouldn't change internal
            // state of the action command.  However, this is the only way to give us a hook for
            // adding additional logic and is in MF.
            _canExecuteAction(parameter);
            // The hook runs on every query, even when can is false, and its outcome never changes
            // the returned value.
            return can;
        }
        
        /// <inheritdoc />
        public override void Execute(ICommandParameter parameter, IEnumerable<IViewModel> selection, 
                                        ICompositionHost host, DocumentEditSite site)
        {
            const bool findInActive = true;
            var commandViewModel = selection.GetNodeDocumentCommandsViewModel(host, findInActive);
            // With no active editor view, Execute does nothing.
            if (commandViewModel == null || commandViewModel.ActiveEditorView == null)
            {
                return;
            }
            _action.Execute(commandViewModel.ActiveEditorView);
        }
    }
}
