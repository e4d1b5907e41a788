using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;
using Size = System.Windows.Size;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Represents a decimal digit wheel similar to those on an odometer.
    /// </summary>
    [TemplatePart(Name = "PART_DigitPanel", Type = typeof(KeyholeSlidingPanel))]
    [DefaultProperty("Value")]
    public sealed class DigitWheel : Control
    {
        // this fit is for only a single decimal digit, so 10 = number of possible digits
        private const int Base10 = 10;

        /// <summary>
        /// Created lazily per property, so every digit presenter shares one binding to
        /// DigitTemplate instead of building ten.
        /// </summary>
        private LazyMap<DependencyProperty, Binding> _bindings;

        /// <summary>
        /// Guards ValueChangedShim against re-entry while it writes back the old value after
        /// rejecting an invalid one.
        /// </summary>
        private bool _revertingValue;

        /// <summary>
        /// Initializes members of the instance
        /// </summary>
        private void InitializeInstance()
        {
            // Size changes redo the offset because the panel position depends on layout as well as
            // on Value.
            SizeChanged += OnSizeChanged;
            _bindings = new LazyMap<DependencyProperty, Binding>(dp =>
                this.CreateBinding(dp));
        }

        private void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            CalculateDigitPanelOffset();
        }

        #region Template parts
        // This uses the naming convention for templates to identify the parts
        // required for the control to look like the design.

        /// <summary>
        /// Identifies the DigitTemplate dependency property. This field is read-only.
        /// </summary>
        public static readonly DependencyProperty DigitTemplateProperty =
            DependencyProperty.Register("DigitTemplate",
            typeof(DataTemplate), typeof(DigitWheel), new PropertyMetadata(null));

        /// <summary>
        /// Identifies the Value dependency property. This field is read-only.
        /// </summary>
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value",
                typeof(double),
                typeof(DigitWheel),
                new PropertyMetadata(0.0, ValueChangedShim));

        /// <summary>
        /// Initializes static members of the <see cref="DigitWheel"/> class.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline",
            Justification = "AUTOGEN: Initializes static members.")]
        static DigitWheel()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DigitWheel"/> class.
        /// </summary>
        public DigitWheel()
        {
            DefaultStyleKey = typeof(DigitWheel);
            InitializeInstance();
        }

        /// <summary>
        /// When overridden in a derived class, is invoked whenever application code
        /// or internal processes (such as rebuilding layout) call ApplyTemplate. In
        /// simplest terms, this means the method is called just before a UI element
        /// displays in an application. For more information, see Remarks.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            KeyholeSlidingPanel oldDigitPanel = DigitPanel;
            DigitPanel = GetTemplateChild("PART_DigitPanel") as KeyholeSlidingPanel;
            InitializeDigitPanel(oldDigitPanel, DigitPanel);
        }

        /// <summary>
        /// Gets the panel that shows the digits.
        /// </summary>
        private KeyholeSlidingPanel DigitPanel { get; set; }

        // This uses the naming convention for templates to identify the parts
        // required for the control to look like the design.
        // Implicitly this adds event handlers, but the template part
        // should be local to the control, which means there isn't a memory
        // leak issue.
        /// <summary>
        /// Initializes the digit panel.
        /// </summary>
        /// <param name="oldDigitPanel">The old digit panel.</param>
        /// <param name="newDigitPanel">The new digit panel.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("NationalInstruments.MeasurementStudio.Libraries",
            "LRM009:ConsiderUsingWeakEventRegistration",
            Justification = "Template parts are guaranteed to be local to the control.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage",
            "CA1801:ReviewUnusedParameters",
            Justification = "Partial method definitions are not required to use method parameters.")]
        private void InitializeDigitPanel(KeyholeSlidingPanel oldDigitPanel, KeyholeSlidingPanel newDigitPanel)
        {
            // The panels are not compared; the new panel is always rebuilt from scratch, and a
            // missing panel leaves nothing to fill.
            ResetDigitPanel();
        }

        /// <summary>
        /// Prepares the parts of the template (digits) to be shown on the <see cref="DigitPanel"/>.
        /// </summary>
        private void ResetDigitPanel()
        {
            if (DigitPanel != null)
            {
                // Clearing first keeps exactly ten digit children even when the template is
                // applied more than once.
                DigitPanel.Children.Clear();

                for (int i = 0; i < Base10; i++)
                {
                    ContentPresenter contentPresenter = new ContentPresenter();
                    // The content is the digit itself, so child index i shows digit i, which is
                    // what VisibleChildIndex relies on.
                    contentPresenter.Content = i;
                    contentPresenter.SetBinding(ContentPresenter.ContentTemplateProperty, _bindings[DigitTemplateProperty]);
                    DigitPanel.Children.Add(contentPresenter);
                }
            }
        }

        /// <summary>
        /// Gets or sets the digit template.
        /// </summary>
        /// <value>The digit template.</value>
        [System.ComponentModel.Category(ApplicationConstants.CategoryAppearance)]
        public DataTemplate DigitTemplate
        {
            get { return (DataTemplate)GetValue(DigitTemplateProperty); }
            set { SetValue(DigitTemplateProperty, value); }
        }

        #endregion

        #region Dependency properties - Value

        /// <summary>
        /// Occurs when the value of the value property changes.
        /// </summary>
        private void OnValueChanged()
        {
            CalculateDigitPanelOffset();
        }

        /// <summary>
        /// Calculates the offset of the <see cref="DigitPanel"/> so that the correct pieces of the template are seen.
        /// </summary>
        private void CalculateDigitPanelOffset()
        {
            if (DigitPanel != null)
            {
                // PositiveModulus keeps the index within 0 to 10 for negative values too, and the
                // fraction is kept so the wheel can sit between digits; for example 12.5 gives 2.5
                // and -1 gives 9.
                double newPosition = MathUtility.PositiveModulus(Value, Base10);
                DigitPanel.VisibleChildIndex = newPosition;
            }
        }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>The value.</value>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Naming",
            "CA1721:PropertyNamesShouldNotMatchGetMethods",
            Justification = "The Value dependency property implies the existince of the value property, and this is used in other WPF objects.")]
        [System.ComponentModel.Category(ApplicationConstants.CategoryData)]
        public double Value
        {
            get { return (double) GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        /// <summary>
        /// Invoked when the value dependency property has changed.
        /// </summary>
        /// <param name="d">Object that the dependency property was set on.</param>
        /// <param name="e">The <see cref="System.Windows.DependencyPropertyChangedEventArgs"/> instance
        /// containing the data for the event.</param>
        private static void ValueChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            DigitWheel source = (DigitWheel)d;
            // Ignores the change raised by its own revert, so OnValueChanged does not run for the
            // restored value.
            if (source._revertingValue)
            {
                return;
            }

            object newValue = e.NewValue;
            if (!DependencyPropertyCallbacks.IsNotSpecialValue<double>(newValue))
            {
                // The old value is put back before the guard throws, so the property never keeps a
                // special double such as NaN or infinity.
                source._revertingValue = true;
                source.SetValue(ValueProperty, e.OldValue);
                source._revertingValue = false;
                newValue.GuardParam("value").Satisfies(
                    false,
                    "'{0}' is not a valid value for property 'Value'.",
                    newValue); 
            }

            source.OnValueChanged();
        }

        #endregion
    }
}
