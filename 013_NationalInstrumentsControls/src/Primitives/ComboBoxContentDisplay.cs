/*
 * Shows the current value of an editable WPF ComboBox as a read-only control that stays out of tab
 * navigation. When the template is applied, the control swaps in its named ContentPresenter part
 * and binds that presenter's Content to one of two properties. The choice depends on where the
 * control sits in the visual tree. A display hosted inside a ComboBoxItem of the dropdown shows
 * ItemContent. One hosted directly under the ComboBox shows SelectionContent.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using NationalInstruments.Controls.Internal;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// A readonly control used to display the value of a <see cref="System.Windows.Controls.ComboBox"/> when editable.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [TemplatePart(Name = PartContentPresenter, Type = typeof(ContentPresenter))]
    public class ComboBoxContentDisplay : Control
    {
        private const string PartContentPresenter = "PART_ContentPresenter";

        /// <summary>
        /// Identifies the <see cref="SelectionContent"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SelectionContentProperty;

        /// <summary>
        /// Identifies the <see cref="ItemContent"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ItemContentProperty;

        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AUTOGEN: Initializes static members.")]
        static ComboBoxContentDisplay()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ComboBoxContentDisplay), new FrameworkPropertyMetadata(typeof(ComboBoxContentDisplay)));

            SelectionContentProperty = DependencyProperty.Register("SelectionContent", typeof(object), typeof(ComboBoxContentDisplay), new PropertyMetadata(null));
            ItemContentProperty = DependencyProperty.Register("ItemContent", typeof(object), typeof(ComboBoxContentDisplay), new PropertyMetadata(null));
            // Turning IsTabStop off keeps keyboard Tab navigation from stopping on this display,
            // so focus moves on to the interactive parts of the ComboBox.
            KeyboardNavigation.IsTabStopProperty.OverrideMetadata(typeof(ComboBoxContentDisplay), new FrameworkPropertyMetadata(false));
        }
        
        /// <inheritdoc/>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The previous presenter is captured before the template part is looked up again, so a
            // reapplied template can detach the old presenter.
            var oldContentPresenter = ContentPresenter;
            // A template without this part yields null here, and the presenter is then left
            // unbound.
            ContentPresenter = GetTemplateChild(PartContentPresenter) as ContentPresenter;
            InitializeContentPresenter(oldContentPresenter, ContentPresenter);
        }
        
        /// <summary>
        /// Gets or sets the selected content to display.
        /// </summary>
        public object SelectionContent
        {
            get { return GetValue(SelectionContentProperty); }
            set { SetValue(SelectionContentProperty, value); }
        }

        /// <summary>
        /// Gets or sets the item content to display.
        /// </summary>
        public object ItemContent
        {
            get { return GetValue(ItemContentProperty); }
            set { SetValue(ItemContentProperty, value); }
        }

        // Part: PartContentPresenter
        // Type: ContentPresenter
        private ContentPresenter ContentPresenter { get; set; }

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification = "Partial method definitions are not required to use method parameters.")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM009:ConsiderUsingWeakEventRegistration", Justification = "Template parts are guaranteed to be local to the control.")]
        private void InitializeContentPresenter(ContentPresenter oldContentPresenter, ContentPresenter newContentPresenter)
        {
            if (oldContentPresenter != null)
            {
                // Clearing the binding stops a discarded presenter from continuing to track this
                // control's content properties.
                oldContentPresenter.ClearBinding(ContentPresenter.ContentProperty);
            }

            if (newContentPresenter != null)
            {
                // The ancestor walk includes this control and stops at the first ComboBox it
                // finds. For example, a chain of display, ComboBoxItem, ComboBox means the display
                // is in a dropdown item and inItem is true. A chain of display, ComboBox stops
                // before any ComboBoxItem and gives false. Any ComboBoxItem above the first
                // ComboBox is ignored.
                var inItem = this
                    .GetAncestorsInclusive<DependencyObject>()
                    .TakeWhile(parent => !(parent is ComboBox))
                    .OfType<ComboBoxItem>()
                    .Any();
                var property = inItem ? ItemContentProperty : SelectionContentProperty;
                // The presenter's Content follows whichever property was chosen, in the property's
                // default binding mode.
                var binding = Create.Binding(this, property, null, null, BindingMode.Default);
                newContentPresenter.SetBinding(ContentPresenter.ContentProperty, binding);
            }
        }
    }
}
