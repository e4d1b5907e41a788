/*
 * Shows one hardware item on a system diagram as a templated control, linking its template parts
 * to a SystemHardwareViewModel and handling in-place editing of the hardware alias.
 * OnApplyTemplate finds the named parts and hooks click and hover handlers onto the size button.
 * EditText and FinishEdit form a pair: the first recolors the header while the alias is edited,
 * and the second restores the colors and either rebinds the text or runs an alias rename.
 * HardwareViewModel is re-cast from ViewModel on every access, so ViewModel must already be a
 * SystemHardwareViewModel when the template is applied or an edit is made.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Annotations;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DesignTemplates;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    internal class SystemHardwareControl : TextEditableSystemDiagramControl
    {
        /// <summary>
        /// Alias text block of the hardware.
        /// </summary>
        [CreateTemplateChild("PART_AliasTextBlock", Required = false)]
        public TextBlock AliasTextBlock { get; private set; }

        /// <summary>
        /// The hardware's sub-label text block.
        /// </summary>
        [CreateTemplateChild("PART_SubLabelTextBlock", Required = false)]
        public TextBlock SubLabelTextBlock { get; private set; }

        /// <summary>
        /// Optional part: a click toggles the hardware's vertical size, and hovering sets
        /// SizeButtonHover on the view model.
        /// </summary>
        [CreateTemplateChild("PART_SizeButton", Required = false)]
        public FrameworkElement SizeButton { get; private set; }

        [CreateTemplateChild("PART_IntelliglyphPanel")]
        public Panel IntelliglyphPanel { get; private set; }

        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public SystemHardwareControl()
        {
            // Makes the theme look up the style keyed to this type rather than the base control's
            // style.
            DefaultStyleKey = typeof(SystemHardwareControl);
        }

        /// <summary>
        /// Gets the SystemHardwareViewModel.
        /// </summary>
        public SystemHardwareViewModel HardwareViewModel => ViewModel as SystemHardwareViewModel;

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // When the view model does not allow main-label edits, the alias block is left null,
            // and EditableTextBlock then reports null.
            AliasTextBlock = HardwareViewModel.CanEditMainLabel ?
                GetTemplateChild("PART_AliasTextBlock") as TextBlock :
                null;
            SubLabelTextBlock = GetTemplateChild("PART_SubLabelTextBlock") as TextBlock;
            SizeButton = GetTemplateChild("PART_SizeButton") as FrameworkElement;
            if (SizeButton != null)
            {
                // The helper is not kept in a field; only its PerformClick event is used, to run
                // the size toggle.
                var command = new DragOrClickHelper(SizeButton);
                command.PerformClick += SizeButton_PerformClick;
                SizeButton.MouseEnter += SizeButton_MouseEnter;
                SizeButton.MouseLeave += SizeButton_MouseLeave;
            }
            IntelliglyphPanel = GetTemplateChild("PART_IntelliglyphPanel") as Panel;
        }

        /// <summary>
        /// Called when Mouse leaves SizeButton. Set the HardwareViewModel's SizeButtonHover 
        /// to be false, so the hardware header can switch to corresponding look
        /// </summary>
        private void SizeButton_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            HardwareViewModel.SizeButtonHover = false;
        }

        /// <summary>
        /// Called when Mouse enters SizeButton. Set the HardwareViewModel's SizeButtonHover 
        /// to be true, so the hardware header can switch to corresponding look
        /// </summary>
        private void SizeButton_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            HardwareViewModel.SizeButtonHover = true;
        }

        private void SizeButton_PerformClick(object sender, EventArgs e)
        {
            // A null Hardware is treated as not resizable through the ?? false fallback, so the
            // toggle is skipped.
            if (HardwareViewModel.Hardware?.CanChangeVerticalSize() ?? false)
            {
                HardwareViewModel.ToggleVerticalSize();
            }
        }

        public override TextBlock EditableTextBlock => AliasTextBlock;

        public override PlatformVisual EditText(PlatformVisual source)
        {
            // Only the alias block can be edited; any other source is refused with null.
            if (source != EditableTextBlock)
            {
                return null;
            }
            // The header turns white with black name text for as long as the edit lasts;
            // FinishEdit undoes this.
            HardwareViewModel.RootHeaderBackgroundColor = HardwareViewModel.WhiteBrush;
            HardwareViewModel.RootHeaderHardwareNameTextColor = HardwareViewModel.BlackBrush;
            return EditableTextBlock;
        }

        public override void CustomizeTextBox(PlatformVisual box)
        {
            base.CustomizeTextBox(box);
            // The block is stretched so the edit box can span the header; FinishEdit sets it back
            // to Left.
            AliasTextBlock.HorizontalAlignment = HorizontalAlignment.Stretch;
        }

        public override bool FinishEdit(PlatformVisual source, TextEntryEditResult result)
        {
            HardwareViewModel.RootHeaderBackgroundColor = null;
            HardwareViewModel.RootHeaderHardwareNameTextColor = HardwareViewModel.DefaultHeaderTextColor;
            var complete = false;
            AliasTextBlock.HorizontalAlignment = HorizontalAlignment.Left;
            if (result == TextEntryEditResult.Cancel)
            {
                // On cancel, rebinding to HardwareName replaces the typed text with the stored
                // name, and the method returns false.
                AliasTextBlock.SetBinding(TextBlock.TextProperty, new Binding("HardwareName"));
            }
            else
            {
                //create a setter and set up the context of the UI
                var aliasNameRefactorSetter = new AliasNameRefactorSetter(HardwareViewModel.SystemModelContent, HardwareViewModel.EditSite);
                //perform the refactor, rename of Alias with UI present.
                aliasNameRefactorSetter.RefactorAndRenameOnUI(AliasTextBlock.Text, () =>
                {
                    AliasTextBlock.SetBinding(TextBlock.TextProperty, new Binding("HardwareName"));
                    complete = true;
                });
            }
            // The result is whatever complete holds when RefactorAndRenameOnUI returns, so it is
            // true only if the completion callback ran before that call returned.
            return complete;
        }
    }
}
