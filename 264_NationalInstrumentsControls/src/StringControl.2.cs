/*
 * Text box with three editing behaviours. Escape restores the text captured at focus or at the
 * last Enter. Enter on a single-line box pushes the Text binding to its source. Three quick clicks
 * close together select everything. A SelectionBrush property is kept equal to SelectionBackground
 * in both directions: a listener reacts to SelectionBackground and a change callback to
 * SelectionBrush. Reference checks stop the two from updating each other endlessly.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.ComponentModel;
using NationalInstruments.Controls.Internal;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Provides text input.
    /// </summary>
    [DefaultProperty("Text")]
    public class StringControl : TextBox
    {
        /// <summary>
        /// The baseline that Escape restores. It is updated on focus and when Enter commits.
        /// </summary>
        string _preEditText;
        /// <summary>
        /// Number of clicks counted so far. It is reset to 0 after a triple click.
        /// </summary>
        int _clickCount;
        DateTime _lastMouseDownTime;
        Point _startClickCountPos;
        /// <summary>
        /// Maximum gap in milliseconds between consecutive clicks.
        /// </summary>
        const int ClickThreshold = 400;
        /// <summary>
        /// Maximum distance, in the control's own coordinate units, between each click and the
        /// first click of the series.
        /// </summary>
        const double ClickDistanceThreshold = 3;
        DependencyPropertyListener _selectionBackgroundListener;

        /// <summary>Identifies the <see cref="SelectionBrush"/> dependency property.</summary>
        public static readonly DependencyProperty SelectionBrushProperty = DependencyProperty.Register(
            "SelectionBrush",
            typeof(Brush),
            typeof(StringControl),
            new PropertyMetadata((DependencyObject sender, DependencyPropertyChangedEventArgs e) => { StringControl control = sender as StringControl; if( control != null ) { control.OnSelectionBrushChanged(); } ; return; }));

        /// <summary>Identifies the <see cref="SelectOnFocus"/> dependency property.</summary>
        public static readonly DependencyProperty SelectOnFocusProperty = DependencyProperty.Register(
            "SelectOnFocus",
            typeof(bool),
            typeof(StringControl),
            new PropertyMetadata(false));

        /// <inheritdoc/>
        protected override void OnGotFocus(RoutedEventArgs e)
        {
            base.OnGotFocus(e);
            if (SelectOnFocus)
            {
                SelectAll();
            }
            // Taken after any select-all, so Escape returns to the text as it was on entry.
            _preEditText = Text;
        }

        /// <inheritdoc/>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                // The base handler still runs, so the key is processed by the TextBox as usual.
                Text = _preEditText;
            }
            else if (e.Key == Key.Enter && !AcceptsReturn)
            {
                // Only a bound Text is pushed to its source. Afterwards the committed text becomes
                // the new Escape baseline.
                var bindingExpression = GetBindingExpression(TextProperty);
                if (bindingExpression != null)
                {
                    bindingExpression.UpdateSource();
                }
                _preEditText = Text;
            }
            base.OnKeyDown(e);
        }

        /// <inheritdoc/>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);

            // Counting: the first click sets the count to 1. A second click within 400 ms and
            // under 3 units of the first click's position sets it to 2, and a third such click
            // sets it to 3 and selects all. Any slower or farther click starts a new series at 1.
            bool resetClickCount = true;
            var pos = e.GetPosition(this);
            // Selects the contents if three clicks are made in rapid succession within a set distance
            if (_clickCount != 0 &&
                (DateTime.Now - _lastMouseDownTime).TotalMilliseconds < ClickThreshold &&
                (Distance(_startClickCountPos, pos) < ClickDistanceThreshold))
            {
                resetClickCount = false;
                _clickCount++;
            }
            if (resetClickCount)
            {
                _startClickCountPos = pos;
                _clickCount = 1;
            }
            if (_clickCount == 3)
            {
                SelectAll();
                // Reset to 0, so a fourth rapid click starts a new series instead of counting to
                // 4.
                _clickCount = 0;
            }
            // Updated on every click, so the time limit applies to each gap, not to the whole
            // series.
            _lastMouseDownTime = DateTime.Now;
        }

        private static double Distance(Point a, Point b)
        {
            // Euclidean distance: (0,0) to (3,4) gives 5.
            return Math.Sqrt(Math.Pow(a.X - b.X, 2) + Math.Pow(a.Y - b.Y, 2));
        }

        private void InitializeInstance()
        {
            _selectionBackgroundListener = new DependencyPropertyListener(this, "SelectionBackground");
            _selectionBackgroundListener.Changed += OnSelectionBackgroundChanged;
            // Initial sync. The listener handles later changes to SelectionBackground.
            SelectionBrush = SelectionBackground;
        }

        private void OnSelectionBackgroundChanged(object sender, DependencyPropertyListenerChangedEventArgs e)
        {
            // Without this check, setting SelectionBrush would set SelectionBackground again,
            // which would set SelectionBrush again.
            if (!object.ReferenceEquals(SelectionBrush, this.SelectionBackground))
            {
                SelectionBrush = this.SelectionBackground;
            }
        }

        /// <summary>Gets or sets the brush that is drawn for selection.</summary>
        /// <value>The brush that is drawn for selection.</value>
        /// <remarks>SelectionBrush and SelectionBackground will be kept in sync.</remarks>
        [Category("Appearance")]
        public Brush SelectionBrush
        {
            get { return (Brush)GetValue(SelectionBrushProperty); }
            set { SetValue(SelectionBrushProperty, value); }
        }

        private void OnSelectionBrushChanged()
        {
            // Stops here when the change came from OnSelectionBackgroundChanged, because both
            // properties then already hold the same brush.
            if (!object.ReferenceEquals(SelectionBrush, SelectionBackground))
            {
                SelectionBackground = SelectionBrush;
            }
        }

        /// <summary>Initializes the <see cref="StringControl"/> type.</summary>
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification="AUTOGEN: Initializes static members.")]
        static StringControl() {
        }

        /// <summary>Initializes a new instance of the <see cref="StringControl"/> class.</summary>
        public StringControl()
        {
            this.DefaultStyleKey = typeof(StringControl);
            // Runs in the constructor, so the two brushes are linked before any style or local
            // value is applied.
            InitializeInstance();
        }

        /// <summary>Gets or sets a value indicating whether the contents should be selected when the control receives focus.</summary>
        /// <value>Whether the contents should be selected when the control receives focus.</value>
        [Category("Behavior")]
        public bool SelectOnFocus
        {
            get { return (bool)GetValue(SelectOnFocusProperty); }
            set { SetValue(SelectOnFocusProperty, value); }
        }
    }
}
