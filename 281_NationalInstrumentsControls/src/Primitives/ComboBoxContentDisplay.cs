using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using NationalInstruments.Controls.Internal;
using System;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Represents a component that can be used to let the user choose from a list of predefined options.
    /// </summary>
    [TemplatePart(Name = "PART_ContentPresenter", Type = typeof(ContentPresenter))]
    public class ComboBoxContentDisplay : Control
    {
        public static readonly DependencyProperty SelectionContentProperty = DependencyProperty.Register("SelectionContent", typeof(Object), typeof(ComboBoxContentDisplay), new PropertyMetadata(null as Object));
        public static readonly DependencyProperty ItemContentProperty = DependencyProperty.Register("ItemContent", typeof(Object), typeof(ComboBoxContentDisplay), new PropertyMetadata(null as Object));

        /// <summary>
        /// Initializes a new instance of the ComboBoxContentDisplay class.
        /// </summary>
        public ComboBoxContentDisplay()
        {
            DefaultStyleKey = typeof(ComboBoxContentDisplay);
            // Kept out of tab order because it only displays content for the combo box that hosts
            // it.
            IsTabStop = false;
        }

        /// <summary>
        /// When overridden in a derived class, is invoked whenever application code or
        /// internal processes (such as a rebuilding layout pass) call ApplyTemplate.
        /// In simplest terms, this means the method is called just before a UI element
        /// displays in an application. For more information, see Remarks.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The previous presenter is captured before the field is overwritten, so its binding
            // can be released.
            ContentPresenter oldContentPresenter = ContentPresenter;
            // The template part is optional: when it is missing or of another type this is null
            // and no binding is made.
            ContentPresenter = GetTemplateChild("PART_ContentPresenter") as ContentPresenter;
            InitializeContentPresenter(oldContentPresenter, ContentPresenter);
        }

        /// <summary>
        /// Gets or sets the content that is displayed in the collapsed ComboBoxContentDisplay.
        ///</summary>
        public Object SelectionContent
        {
            get { return GetValue(SelectionContentProperty); }
            set { SetValue(SelectionContentProperty, value); }
        }

        /// <summary>
        /// Gets or sets the content that is displayed in the dropdown area of a ComboBoxContentDisplay.
        ///</summary>
        public Object ItemContent
        {
            get { return GetValue(ItemContentProperty); }
            set { SetValue(ItemContentProperty, value); }
        }

        private ContentPresenter ContentPresenter { get; set; }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries",
            "LRM009:ConsiderUsingWeakEventRegistration", Justification = "Template parts are guaranteed to be local to the control.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters",
            Justification = "Partial method definitions are not required to use method parameters.")]
        private void InitializeContentPresenter(ContentPresenter oldContentPresenter, ContentPresenter newContentPresenter)
        {
            if (oldContentPresenter != null)
            {
                // The old presenter's binding is cleared before the new one is bound, so a
                // replaced template part stops tracking this control's content.
                oldContentPresenter.ClearBinding(ContentPresenter.ContentProperty);
            }

            if (newContentPresenter != null)
            {
                // Figure out if we're our ComboBox's editable ContentPresenter or our dropdown item ContentPresenter.
                // We can check ancestor ComboBoxItems since the editable ContentPresenter won't have any.
                bool isItem = this.GetAncestorsInclusive<DependencyObject>()
                    .TakeWhile((parent => !(parent is ComboBox)))
                    .OfType<ComboBoxItem>()
                    .Any();
                // Depending on what alternative ComboBoxContentDisplay is, bind to its appropriate
                // ContentDisplayProperty.
                DependencyProperty dependencyProperty = isItem ? ItemContentProperty : SelectionContentProperty;
                Binding binding = this.CreateBinding(dependencyProperty);
                newContentPresenter.SetBinding(ContentPresenter.ContentProperty, binding);
            }
        }
    }
}
