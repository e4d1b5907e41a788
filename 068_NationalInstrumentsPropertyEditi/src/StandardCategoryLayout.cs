using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.Core.Restricted;
using NationalInstruments.PropertyEditing;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.PropertyEditing;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Data;

namespace NationalInstruments.PropertyEditing.Design
{
    /// <summary>
    /// This integrated template for the PropertyEditor control uses 
    /// third-party controls as the base of the integration.
    /// </summary>
    public class StandardCategoryLayout : ItemsControl
    {
        /// <summary>
        /// Identifies the <see cref="PropertyEditor"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty PropertyEditorProperty =
            DependencyProperty.Register(
                "PropertyEditor",
                typeof(PropertyEditor),
                typeof(StandardCategoryLayout),
                null
                );

        /// <summary>
        /// Creates a new StandardCategoryLayout
        /// </summary>
        public StandardCategoryLayout()
            : base()
        {
            Loaded += OnLoaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Found once at load time. A layout outside a PropertyEditor ends up with null, and
            // the style binding then resolves to nothing.
            PropertyEditor = VisualTreeWalker.FindAncestorOfType<PropertyEditor>(this);
        }

        /// <summary>
        /// Gets or sets the PropertyEditor associated with this layout
        /// </summary>
        public PropertyEditor PropertyEditor
        {
            get => (PropertyEditor)GetValue(PropertyEditorProperty);
            set => SetValue(PropertyEditorProperty, value);
        }

        /// <summary>
        /// Overrides the <see cref="ItemsControl.GetContainerForItemOverride"/> method.
        /// </summary>
        protected override DependencyObject GetContainerForItemOverride()
        {
            return new PropertyContainer();
        }

        /// <summary>
        /// Overrides the <see cref="ItemsControl.PrepareContainerForItemOverride"/> method.
        /// </summary>
        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);

            var value = item as PropertyValue;
            var container = element as PropertyContainer;

            // Items that are not PropertyValue get a plain container with no style, edit mode or
            // bindings.
            if (value != null && container != null)
            {
                InitPropertyContainerStyle(container, value.Parent);
                AttachContainerToValue(container, value);
            }
        }

        private void InitPropertyContainerStyle(PropertyContainer container, PropertyEntry entry)
        {
            // This binds through this layout, so a later change to the editor's
            // PropertyContainerStyle restyles every row.
            var styleBinding = new Binding("PropertyEditor.PropertyContainerStyle");
            styleBinding.Source = this;
            container.SetBinding(PropertyContainer.StyleProperty, styleBinding);

            // The extended edit mode is used only when the editor provides an extended template.
            // Otherwise the row stays in inline mode.
            var editor = entry.PropertyValueEditor as ExtendedPropertyValueEditor;
            if (editor != null && editor.ExtendedEditorTemplate != null)
            {
                container.ActiveEditMode = PropertyContainerEditMode.ExtendedPinned;
            }
            else
            {
                container.ActiveEditMode = PropertyContainerEditMode.Inline;
            }
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private void AttachContainerToValue(PropertyContainer container, PropertyValue value)
        {
            container.DataContext = value;
            // An empty path binds PropertyValue to the DataContext set just above, so the order of
            // these two lines matters.
            container.SetBinding(PropertyContainer.PropertyValueProperty, new Binding());

            // Rows hidden by the search filter collapse instead of leaving gaps.
            var visibilityBinding = new Binding("Parent.MatchesFilter");
            visibilityBinding.Converter = new BooleanToVisibilityConverter();
            container.SetBinding(VisibilityProperty, visibilityBinding);
        }
    }
}
