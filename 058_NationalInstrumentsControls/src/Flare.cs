namespace NationalInstruments.Controls
{
    using System;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using NationalInstruments.Common;

    /// <summary>
    /// The <see cref="Flare"/> control is a Control that illustrates a
    /// burning flare based upon a percentage value.
    /// </summary>
    /// <remarks>
    /// The template hosts a Grid with two rows. The height of the second row is proportional
    /// to the value percent and the first row takes the remainder.
    /// </remarks>
    [TemplatePart(Name = LayoutRootPartName, Type = typeof(Grid))]
    public class Flare : Control
    {
        #region Constant/Static Fields
        /// <summary>
        /// The layout root grid part name.
        /// </summary>
        private const string LayoutRootPartName = "PART_FlameHost";

        #endregion Constant/Static Fields      
        
        #region Fields
        private Grid _root;

        #endregion

        #region Dependency Properties
        /// <summary>
        /// The ValuePercent dependency property.
        /// </summary>
        public static readonly DependencyProperty ValuePercentProperty =
            DependencyProperty.Register(
                "ValuePercent",
                typeof(double),
                typeof(Flare),
            new PropertyMetadata(100.0, ValuePercentChanged));
        #endregion


        /// <summary>
        /// Initializes a new instance of the Flare class.
        /// </summary>
        public Flare()
        {
            this.DefaultStyleKey = typeof(Flare);
        }

        #region Public Properties

        /// <summary>
        /// The depicted value percent to display, Default is 100. 
        /// </summary>
        /// <remarks>Valid values are 0 to 100, with 100 defined as a fully lit flame. The gyrations in the 
        /// flame are dependent on how close the value percent is to 100.</remarks>
        [Category("Appearance")]
        public double ValuePercent
        {
            get
            {
                return (double)GetValue(ValuePercentProperty);
            }
            set
            {
                SetValue(ValuePercentProperty, value);
            }
        }
        #endregion

        #region Overrides of framework

        /// <summary>
        /// Looks up the host grid template part, sets up its rows and applies the current value percent.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The part must be a Grid named PART_FlameHost. Anything else leaves _root null, and
            // value changes are then ignored.
            _root = GetTemplateChild(LayoutRootPartName) as Grid;
            if (_root != null)
            {
                // Rows declared in the template are discarded. Exactly two are created because
                // OnValuePercentChanged indexes rows 0 and 1.
                _root.RowDefinitions.Clear();
                _root.RowDefinitions.Add(new RowDefinition());
                _root.RowDefinitions.Add(new RowDefinition());
            }
            // Applies the current value to the new grid, since earlier changes had no grid to act
            // on.
            OnValuePercentChanged();
            // Enters the "Normal" state without transitions. A template without that state simply
            // stays as it is.
            VisualStateManager.GoToState(this, "Normal", false);
        }
        #endregion

        #region Dependency Property Change Handler

        private static void ValuePercentChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            var flare = (Flare)sender;
            flare.OnValuePercentChanged();
        }
        #endregion

        #region Protected and Private Methods

        /// <summary>
        /// Takes action when the ValuePercent property changes.
        /// </summary>
        protected virtual void OnValuePercentChanged()
        {
            if (_root != null)
            {
                // Out-of-range input is clamped, so 150 acts as 100 and -20 acts as 0. For
                // example, 25 gives 0.25.
                double relativeValuePercent = Math.Max(0, Math.Min(100, ValuePercent)) / 100.0;
                // The rows are star-sized, so they share the height in proportion. At 25 the first
                // row gets 0.75* and the second 0.25*, and at 100 the first row collapses to 0*.
                _root.RowDefinitions[0].Height = new GridLength(1 - relativeValuePercent, GridUnitType.Star);
                _root.RowDefinitions[1].Height = new GridLength(relativeValuePercent, GridUnitType.Star);
            }
        }
        #endregion
    }
}
