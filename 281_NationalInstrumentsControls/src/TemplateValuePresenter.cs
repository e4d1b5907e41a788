using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Represents a value presenter that visualizes values using a <see cref="DataTemplate" />.
    /// </summary>
    [ContentProperty("Template")] // Allows nested XAML inside of this without setting Template.
    public sealed class TemplateValuePresenter : ValuePresenter
    {
        /// <summary>
        /// Identifies the <see cref="Template"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TemplateProperty;

        /// <summary>
        /// Initializes a new instance of the <see cref="TemplateValuePresenter"/> class.
        /// </summary>
        public TemplateValuePresenter()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TemplateValuePresenter"/> class with <paramref name="template"/> as the <see cref="Template"/>
        /// for which to visualize values.
        /// </summary>
        /// <param name="template"><see cref="DataTemplate"/> used to visualize values.</param>
        public TemplateValuePresenter(DataTemplate template)
        {
            Template = template;
        }

        /// <summary>
        /// Produces a visual for <paramref name="value"/> using the template provided through <see cref="Template"/>
        /// </summary>
        /// <typeparam name="TData">Type of value to be visualized.</typeparam>
        /// <param name="value">Value to be visualized.</param>
        /// <param name="args">Additional arguments that describe the context in which to visualize the values.</param>
        /// <param name="existingVisual">Reference to an existing visual that can be reused instead of creating a brand new one.</param>
        /// <returns>The existing visual referenced by <paramref name="existingVisual"/> if it is of the correct type, or a new visual.</returns>
        protected override UIElement VisualizeCore<TData>(TData value, ValuePresenterArgs args, UIElement existingVisual)
        {
            // either get a presenter from the existing visual or create a new one and set the content
            var presenter = existingVisual as ContentPresenter ?? new ContentPresenter();
            // Content is assigned on every call, even when the visual is reused, so a recycled
            // presenter never shows the previous value.
            presenter.Content = value;

            // if the data template is changing, then update the presenter
            var currentTemplate = Template;
            // Comparing by reference skips reassigning an unchanged template; setting
            // ContentTemplate causes the presenter to rebuild its template visuals, so avoiding
            // that keeps reuse cheap. A null template is passed through the same way.
            if (!ReferenceEquals(presenter.ContentTemplate, currentTemplate))
            {
                presenter.ContentTemplate = currentTemplate;
            }

            // The returned visual may be the one that was passed in, so callers should not assume
            // a fresh element.
            return presenter;
        }

        /// <summary> 
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        protected override Freezable CreateInstanceCore()
        {
            // Only a blank instance is returned; Freezable cloning copies the Template value
            // afterwards.
            return new TemplateValuePresenter();
        }

        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AUTOGEN: Initializes static members.")]
        static TemplateValuePresenter()
        {
            // Null by default, in which case the ContentPresenter falls back to its own way of
            // showing the value.
            TemplateProperty = DependencyProperty.Register("Template", typeof(DataTemplate), typeof(TemplateValuePresenter), new PropertyMetadata(null));
        }

        /// <summary>
        /// Gets or sets the template used to visualize values.
        /// </summary>
        public DataTemplate Template
        {
            get { return (DataTemplate)GetValue(TemplateProperty); }
            set { SetValue(TemplateProperty, value); }
        }
    }
}
