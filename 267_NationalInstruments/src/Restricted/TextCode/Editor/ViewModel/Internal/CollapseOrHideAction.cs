/*
 * Either collapses the editor's current selection or closes the shared Find view. The Find view is
 * reached through the composition host stored in the editor view's properties. CanExecute is true
 * when a collapse is possible or the Find view is visible.
 */
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using NationalInstruments.Composition;

namespace NationalInstruments.Restricted.TextCode.Editor.ViewModel.Internal
{
    /// <summary>
    /// The command will close Find dialog window or collapse editor selection based on whether the user is typing in the code editor or the Find window  
    /// </summary>
    internal sealed class CollapseOrHideAction : EditActionBase
    {
        /// <summary>
        /// One static collapse action is shared by every instance.
        /// </summary>
        private static CollapseSelectionAction _removeSelectionAction = new CollapseSelectionAction();

        public CollapseOrHideAction():base()
        {
        }
        public override void Execute(IEditorView view)
        {
            // Collapsing takes priority. The Find view is closed only when there is no selection
            // to collapse.
            if (_removeSelectionAction.CanExecute(view))
            {
                // remove selection
                _removeSelectionAction.Execute(view);
            }
            else
            {
                ICompositionHost host;
                // If the view carries no composition host, nothing happens.
                if (view.Properties.TryGetValue<ICompositionHost>(typeof(ICompositionHost), out host))
                {
                    var findViewModel = host.GetSharedExportedValue<FindViewModel>();
                    if (findViewModel != null)
                    {
                        findViewModel.CloseView();
                    }
                }
            }
        }
        public override bool CanExecute(IEditorView view)
        {
            // check current text is selected
            ICompositionHost host;
            if (view.Properties.TryGetValue<ICompositionHost>(typeof(ICompositionHost), out host))
            {
                var findViewModel = host.GetSharedExportedValue<FindViewModel>();
                if (findViewModel != null)
                {
                    // With a Find view model present, the action is enabled when a selection can
                    // collapse or the Find view is showing.
                    return _removeSelectionAction.CanExecute(view) || findViewModel.Visible;
                }
            }
            // Without a host or a Find view model, only the collapse check decides.
            return _removeSelectionAction.CanExecute(view);
        }
    }
}
