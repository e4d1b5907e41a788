using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.Restricted.MultirateDiagram.Editor.Controls;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel.Dialogs;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.Dialogs
{
    /// <summary>
    /// Concrete implementation of IConfigurableNodeDialogService
    /// </summary>
    public class ConcreteConfigurableNodeDialogService : IConfigurableNodeDialogService
    {
        /// <summary>
        /// Singleton instance of ConcreteConfigurableNodeDialogService
        /// </summary>
        public static readonly IConfigurableNodeDialogService Instance = new ConcreteConfigurableNodeDialogService();

        /// <summary>
        /// Prevent instantiation
        /// </summary>
        private ConcreteConfigurableNodeDialogService()
        {
        }

        /// <summary>
        /// Display a configuration dialog
        /// </summary>
        /// <param name="visual">visual being configured</param>
        /// <param name="dialogViewModel">Document view of the node being configured</param>
        /// <returns>true if config successful; false otherwise</returns>
        public bool ShowConfigDialog(PlatformVisual visual, IConfigurableNodeDialogViewModel dialogViewModel)
        {
            // GetWindow returns null when the visual is not in a window. No dialog is shown then,
            // and the caller sees the same false as a cancel.
            var window = System.Windows.Window.GetWindow(visual.AsUIElement);            
            // ShowDialog returns bool?, and only an explicit true counts. Cancel or closing the
            // window yields false or null.
            return window != null && new ConfigurableNodeDialogView(window, visual, dialogViewModel).ShowDialog() == true;
        }

        /// <summary>
        /// Given a child of the dialog, find the parent view and return it's OK button
        /// </summary>
        /// <param name="child">child to check against</param>
        /// <returns>OK button, or null if not found</returns>
        public static Button GetDialogOkButton(System.Windows.DependencyObject child)
        {
            // Walks up the visual tree. Returns null when the child is not hosted in a
            // ConfigurableNodeDialogView.
            var dialog = ControlHelpers.FindVisualParent<ConfigurableNodeDialogView>(child);
            return dialog?.OkButton;
        }
    }
}
