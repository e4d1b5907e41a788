using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using NationalInstruments.Annotations;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDiagram.Design;
using NationalInstruments.SourceModel;
using System.Windows;
using System.Windows.Input;
using NationalInstruments.Design;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// This is the base class for the palette icons and the leaf.
    /// Makes a control template based on the hardware type.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "This type coordinates complex interactions between multiple subsystems.")]
    internal class SystemHardwareControl : TextEditableSystemDiagramControl
    {

        #region Public Properties

        /// <summary>
        /// The AliasTextBlock which is part of the control template.
        /// </summary>
        public TextBlock AliasTextBlock { get; private set; }

        /// <summary>
        /// The SubLabelTextBlock which is part of the control template.
        /// </summary>
        public TextBlock SubLabelTextBlock { get; private set; }

        /// <summary>
        /// The button that gets toggled when editing the vertical height of a hardware.
        /// </summary>
        public FrameworkElement SizeButton { get; private set; }

        /// <summary>
        /// The IntelliglyphPanel which is part of the control template.
        /// </summary>
        public Panel IntelliglyphPanel { get; private set; }
        #endregion

        #region Methods

        /// <summary>
        /// Create a new instance of this class.
        /// </summary>
        public SystemHardwareControl()
        {
            DefaultStyleKey = typeof(SystemHardwareControl);
        }

        /// <summary>
        /// Get the viewmodel that this control is using.
        /// </summary>
        public SystemHardwareViewModel HardwareViewModel => ViewModel as SystemHardwareViewModel;

        /// <summary>
        /// Gets the named parts of the control template and hooks up
        /// the size button.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The alias block stays null when the main label cannot be edited, so
            // EditableTextBlock is null and EditText returns the block only for a null source.
            AliasTextBlock = HardwareViewModel.CanEditMainLabel ? GetTemplateChild("PART_AliasTextBlock") as TextBlock : null;
            SubLabelTextBlock = GetTemplateChild("PART_SubLabelTextBlock") as TextBlock;
            SizeButton = GetTemplateChild("PART_SizeButton") as FrameworkElement;
            if (SizeButton != null)
            {
                // The helper separates a click from a drag so dragging the button does not toggle
                // the size.
                var dragOrClick = new DragOrClickHelper(SizeButton);
                dragOrClick.PerformClick += SizeButton_PerformClick;
                SizeButton.MouseEnter += SizeButton_MouseEnter;
                SizeButton.MouseLeave += SizeButton_MouseLeave;
            }

            IntelliglyphPanel = GetTemplateChild("PART_IntelliglyphPanel") as Panel;
        }

        private void SizeButton_MouseLeave(object sender, MouseEventArgs e)
        {
            HardwareViewModel.SizeButtonHover = false;
        }

        private void SizeButton_MouseEnter(object sender, MouseEventArgs e)
        {
            HardwareViewModel.SizeButtonHover = true;
        }

        [SuppressMessage("NationalInstruments.Tools.ExceptionAnalyzer", "NIEXC002", Justification = "The event uses a generic not specific EventArgs class.")]
        private void SizeButton_PerformClick(object sender, System.EventArgs e)
        {
            // A null Hardware counts as not resizable.
            if (HardwareViewModel.Hardware?.CanChangeVerticalSize() ?? false)
            {
                HardwareViewModel.ToggleVerticalSize();
            }
        }

        #endregion

        #region TextEditableLeaf Implementation
        /// <summary>
        /// Returns the TextBlock which represents the body of the element used for text editing.
        /// </summary>
        public override TextBlock EditableTextBlock => AliasTextBlock;

        private string _displayName;

        /// <summary>
        /// Determines the text to be edited depending on the source.
        /// </summary>
        /// <param name="source">Indicates which source the text to be edited is displayed.</param>
        /// <returns>If current element is the source, it will return the text block, otherwise it will return null.</returns>
        public override PlatformVisual EditText([NotNull] PlatformVisual source)
        {
            // Only edits started from the alias block are handled here.
            if (source != EditableTextBlock)
            {
                return null;
            }

            // This resembles the bouncing behavior for lv_classes. It changes the header background from orange to white,
            // and the Hardware nae to black.
            HardwareViewModel.RootHeaderBackgroundColor = HardwareViewModel.WhiteBrush;
            HardwareViewModel.RootHeaderHardwareNameTextColor = HardwareViewModel.BlackBrush;
            return EditableTextBlock;
        }

        /// <summary>
        /// Sets the default text value.
        /// </summary>
        /// <param name="source">Indicates which source the text to be edited is displayed.</param>
        /// <param name="value">The value of the text from the source.</param>
        public override void SetText(PlatformVisual source, string value)
        {
            // The text is held until FinishEdit commits it; a cancel drops it.
            _displayName = value;
        }

        /// <summary>
        /// Overrides the CustomizeTextBox
        /// This method gets called after the regular TextBox has been created but before the TextBox gets types into
        /// to set any customization you want to take place.  We stretch the text block across the available width
        /// while the text is being edited.
        /// </summary>
        public override void CustomizeTextBox(PlatformVisual box)
        {
            base.CustomizeTextBox(box);
            // CustomizeTextBox and FinishEdit assume the alias block exists, so they only run for
            // an editable label.
            AliasTextBlock.HorizontalAlignment = HorizontalAlignment.Stretch;
        }

        /// <summary>
        /// Performs the actual commit of the text.
        /// </summary>
        /// <param name="source">Indicates the source that contains the text from the user.</param>
        /// <param name="result">Indicates the result of the text entry.</param>
        /// <returns>Returns true if the commit is success.</returns>
        public override bool FinishEdit(PlatformVisual source, TextEntryEditResult result)
        {
            // This allows the name to go back to the old Header color.
            HardwareViewModel.RootHeaderBackgroundColor = null;
            HardwareViewModel.RootHeaderHardwareNameTextColor = HardwareViewModel.DefaultHeaderTextColor;
            var success = false;

            // Put back to left
            AliasTextBlock.HorizontalAlignment = HorizontalAlignment.Left;

            // If Cancel is pressed we do not need to commit setting a new name.
            if (result != TextEntryEditResult.Cancel)
            {
                // Success is reported only when the rename finishes synchronously; a pending task
                // is left to run and false is returned.
                var task = HardwareViewModel.SetMainLabelAsync(_displayName);
                if (task.IsCompleted)
                {
                    success = true;
                }
                else
                {
                    task.IgnoreAwait();
                }
            }

            return success;
        }
        #endregion
    }
}
