using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDiagram.Design;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Represents the visual in the System Hardware Item Designer
    /// </summary>
    internal class SystemHardwareItemDiagramControl : SystemDiagramControl
    {
        private Button _addButton;

        /// <summary>
        /// Returns the view model of the control.
        /// </summary>
        public SystemHardwareDiagramViewModel DiagramViewModel => ViewModel as SystemHardwareDiagramViewModel;

        /// <summary>
        /// Returns whether or not the visual is selectable in the selection tool.
        /// </summary>
        /// <param name="visual">The visual.</param>
        /// <returns>Whether or not the visual is selectable in the selection tool.</returns>
        public virtual bool IsVisualSelectable(PlatformVisual visual)
        {
            // The Add button is in a popup which is outside the control, but is a child of it.
            // We need to ensure that this button does not interfere with selecting items and be selectable
            // if not the border of the add button will be surrounded by the blue selected rectangle
            return _addButton == null || !visual.IsDescendantOf(_addButton);
        }

        /// <summary>
        /// Called when a control template has been applied to this control, and a
        /// visual tree is instantiated.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // A template can be applied more than once, so the previous button is detached first.
            // Otherwise it would keep a view model and handlers that raise duplicate or stale
            // events.
            if (_addButton != null)
            {
                // Unset the view model of the button and everything in
                // the popup before removing the handlers
                ViewModelBase.SetViewModel(_addButton, null);

                _addButton.Click -= AddButton_Click;
                _addButton.MouseEnter -= AddButton_MouseEnter;
                _addButton.MouseLeave -= AddButton_MouseLeave;
            }

            // If the template has no PART_AddButton, the field stays null and no handlers are
            // attached.
            _addButton = GetTemplateChild("PART_AddButton") as Button;

            if (_addButton != null)
            {
                // The button and its popup content get the diagram view model, which the popup
                // bindings depend on.
                ViewModelBase.SetViewModel(_addButton, DiagramViewModel);

                _addButton.Click += AddButton_Click;
                _addButton.MouseEnter += AddButton_MouseEnter;
                _addButton.MouseLeave += AddButton_MouseLeave;
            }
        }

        private void AddButton_Click(object sender, RoutedEventArgs e)
        {
            DiagramViewModel.OpenContextPopup();
        }

        private void AddButton_MouseEnter(object sender, MouseEventArgs e)
        {
            // The hover flag is only accurate as long as every enter is matched by a leave; both
            // are attached and detached together.
            DiagramViewModel.AddButtonHover = true;
        }

        private void AddButton_MouseLeave(object sender, MouseEventArgs e)
        {
            DiagramViewModel.AddButtonHover = false;
        }
    }
}
