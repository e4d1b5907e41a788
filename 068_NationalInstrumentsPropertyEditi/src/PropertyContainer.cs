using System;
using System.Diagnostics.Contracts;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.SourceModel.PropertyEditing;

namespace NationalInstruments.PropertyEditing.Design
{
    /// <summary>
    /// Holder for PropertyValue objects, see <seealso cref="PropertyValue"/>.
    /// </summary>
    public class PropertyContainer : Control
    {
        /// <summary>
        /// The DependencyProperty underlying the PropertyValue property.
        /// </summary>
        public static readonly DependencyProperty PropertyValueProperty =
            DependencyProperty.Register("PropertyValue", typeof(PropertyValue), typeof(PropertyContainer),
            new PropertyMetadata(null, (sender, e) =>
                {
                    var container = sender as PropertyContainer;
                    if (container != null)
                        container.OnPropertyValueChanged();
                }));

        /// <summary>
        /// The DependencyProperty underlying the InlineRowTemplate property.
        /// </summary>
        public static readonly DependencyProperty InlineRowTemplateProperty =
            DependencyProperty.Register("InlineRowTemplate", typeof(ControlTemplate), typeof(PropertyContainer), null);

        /// <summary>
        /// Registered privately and set only through private setters, so callers can read but not
        /// assign the editor templates; the public field refers to the same property.
        /// </summary>
        private static readonly DependencyProperty _inlineRowEditorTemplateKey =
            DependencyProperty.Register("InlineRowEditorTemplate", typeof(DataTemplate), typeof(PropertyContainer), null);
        /// <summary>
        /// The DependencyProperty underlying the InlineRowEditorTemplate property.
        /// </summary>
        public static readonly DependencyProperty InlineRowEditorTemplateProperty = _inlineRowEditorTemplateKey;

        private static readonly DependencyProperty _extendedEditorTemplateKey =
            DependencyProperty.Register("ExtendedEditorTemplate", typeof(DataTemplate), typeof(PropertyContainer), null);
        /// <summary>
        /// The DependencyProperty underlying the ExtendedEditorTemplate property.
        /// </summary>
        public static readonly DependencyProperty ExtendedEditorTemplateProperty = _extendedEditorTemplateKey;

        /// <summary>
        /// The DependencyProperty underlying the ExtendedPinnedRowTemplate property.
        /// </summary>
        public static readonly DependencyProperty ExtendedPinnedRowTemplateProperty =
            DependencyProperty.Register("ExtendedPinnedRowTemplate", typeof(ControlTemplate), typeof(PropertyContainer), null);
        
        /// <summary>
        /// The DependencyProperty underlying the ActiveEditMode property.
        /// </summary>
        public static readonly DependencyProperty ActiveEditModeProperty =
            DependencyProperty.Register("ActiveEditMode", typeof(PropertyContainerEditMode), typeof(PropertyContainer),
            new PropertyMetadata(PropertyContainerEditMode.Inline, (sender, e) =>
                {
                    var container = sender as PropertyContainer;
                    if (container != null)
                        container.OnActiveEditModeChanged();
                }));

        /// <summary>
        /// Initializes a new instance of the PropertyContainer class.
        /// </summary>
        public PropertyContainer()
        {
            // Runs before any value is set, so the template binding starts from the default Inline
            // mode.
            SelectTemplate();
            IsTabStop = false;
        }

        /// <summary>
        /// Gets or sets the PropertyValue of the view.
        /// </summary>
        public PropertyValue PropertyValue
        {
            get { return (PropertyValue)GetValue(PropertyValueProperty); }
            set { SetValue(PropertyValueProperty, value); }
        }

        private void OnPropertyValueChanged()
        {
            DataTemplate inlineEditorTemplate = null;
            DataTemplate extendedLayoutTemplate = null;
            // Both templates are cleared when there is no value or its parent has no editor, so a
            // previous property's editor is not left showing.
            if (PropertyValue != null && PropertyValue.Parent.PropertyValueEditor != null)
            {
                PropertyValueEditor propertyEditor = PropertyValue.Parent.PropertyValueEditor;
                inlineEditorTemplate = propertyEditor.InlineEditorTemplate;

                // Only an ExtendedPropertyValueEditor supplies an extended template; a plain
                // editor leaves ExtendedEditorTemplate null.
                var extendedPropertyValueEditor = propertyEditor as ExtendedPropertyValueEditor;
                if (extendedPropertyValueEditor != null)
                    extendedLayoutTemplate = extendedPropertyValueEditor.ExtendedEditorTemplate;
            }
            InlineRowEditorTemplate = inlineEditorTemplate;
            ExtendedEditorTemplate = extendedLayoutTemplate;
        }

        /// <summary>
        /// Gets the inline-row editor Data Template.
        /// </summary>
        public DataTemplate InlineRowEditorTemplate
        {
            get { return (DataTemplate)GetValue(InlineRowEditorTemplateProperty); }
            private set { SetValue(_inlineRowEditorTemplateKey, value); }
        }

        /// <summary>
        /// Gets the extended-editor Data Template.
        /// </summary>
        public DataTemplate ExtendedEditorTemplate
        {
            get { return (DataTemplate)GetValue(ExtendedEditorTemplateProperty); }
            private set { SetValue(_extendedEditorTemplateKey, value); }
        }

        /// <summary>
        /// Gets or sets the tempate used to show the property container in inline-row mode.
        /// </summary>
        public ControlTemplate InlineRowTemplate
        {
            get { return (ControlTemplate)GetValue(InlineRowTemplateProperty); }
            set { SetValue(InlineRowTemplateProperty, value); }
        }

        /// <summary>
        /// Gets or sets the tempate used to show the property container in extended pinned-row mode.
        /// </summary>
        public ControlTemplate ExtendedPinnedRowTemplate
        {
            get { return (ControlTemplate)GetValue(ExtendedPinnedRowTemplateProperty); }
            set { SetValue(ExtendedPinnedRowTemplateProperty, value); }
        }

        /// <summary>
        /// Gets or sets the Edit-Mode of the property container in the grid.
        /// </summary>
        public PropertyContainerEditMode ActiveEditMode
        {
            get { return (PropertyContainerEditMode)GetValue(ActiveEditModeProperty); }
            set { SetValue(ActiveEditModeProperty, value); }
        }

        private void OnActiveEditModeChanged()
        {
            SelectTemplate();
        }

        private void SelectTemplate()
        {
            // The Template is bound to this control's own template property rather than copied, so
            // later changes to InlineRowTemplate or ExtendedPinnedRowTemplate take effect without
            // reselecting.
            var selectedTemplateBinding = new System.Windows.Data.Binding();
            selectedTemplateBinding.Source = this;
            switch (ActiveEditMode)
            {
                case PropertyContainerEditMode.Inline:
                    selectedTemplateBinding.Path = new PropertyPath("InlineRowTemplate");
                    break;
                // Popup and dialog modes are rejected; setting ActiveEditMode to either throws
                // from the change callback, and the previous template binding stays in place.
                case PropertyContainerEditMode.ExtendedPopup:
                    throw new NotSupportedException();
                case PropertyContainerEditMode.ExtendedPinned:
                    selectedTemplateBinding.Path = new PropertyPath("ExtendedPinnedRowTemplate");
                    break;
                case PropertyContainerEditMode.Dialog:
                    throw new NotSupportedException();
            }
            // Replaces whatever binding or value Template held before, so a Template set directly
            // on this control does not survive a mode change.
            SetBinding(Control.TemplateProperty, selectedTemplateBinding);
        }
    }
}
