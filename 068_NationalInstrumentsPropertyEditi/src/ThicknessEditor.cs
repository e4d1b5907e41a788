using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.PropertyEditing.Design
{
    /// <summary>
    /// Specify all sides of a rectangle.
    /// </summary>
    /// <seealso cref="Control" />
    public class ThicknessEditor : Control
    {
        #region Dependency Properties

        /// <summary>
        /// Identifies the ThicknessValue Dependency Property.
        /// </summary>
        public static readonly DependencyProperty ThicknessValueProperty
            = DependencyProperty.Register(
                "ThicknessValue", typeof(Thickness?), typeof(ThicknessEditor), new PropertyMetadata((sender, e) =>
                {
                    if (sender is ThicknessEditor editor)
                    {
                        editor.HandleValueChanged();
                    }
                }));

        #endregion Dependency Properties

        private double? _leftFromThickness;
        private double? _rightFromThickness;
        private double? _topFromThickness;
        private double? _bottomFromThickness;

        /// <summary>
        /// Initializes a new instance of the <see cref="ThicknessEditor" /> class.
        /// </summary>
        public ThicknessEditor()
            : base()
        {
            DefaultStyleKey = typeof(ThicknessEditor);
        }

        /// <summary>
        /// Gets or sets the Thickness value associated with this control.
        /// </summary>
        /// <value>The ThicknessValue property is of type Thickness and is nullable.</value>
        public Thickness? ThicknessValue
        {
            get => (Thickness?)GetValue(ThicknessValueProperty);
            set => SetValue(ThicknessValueProperty, value);
        }

        /// <summary>
        /// Called when [thickness value changed].
        /// </summary>
        public void HandleValueChanged()
        {
            // A null ThicknessValue clears all four sides. Showing empty fields keeps mixed or
            // unset values apart from zeros.
            if (!ThicknessValue.HasValue)
            {
                // The cached copies are updated before Left, Right, Bottom and Top are set. That
                // way the component callbacks see the values as unchanged and do not write a new
                // Thickness back.
                _leftFromThickness = null;
                _rightFromThickness = null;
                _bottomFromThickness = null;
                _topFromThickness = null;
            }
            else
            {
                _leftFromThickness = ThicknessValue.Value.Left;
                _rightFromThickness = ThicknessValue.Value.Right;
                _bottomFromThickness = ThicknessValue.Value.Bottom;
                _topFromThickness = ThicknessValue.Value.Top;
            }

            Left = _leftFromThickness;
            Right = _rightFromThickness;
            Bottom = _bottomFromThickness;
            Top = _topFromThickness;
        }

        /// <summary>
        /// Identifies the Left Dependency Property.
        /// </summary>
        public static readonly DependencyProperty LeftProperty
             = DependencyProperty.Register(
                 "Left", typeof(double?), typeof(ThicknessEditor), new PropertyMetadata(null, new PropertyChangedCallback(HandleComponentChanged)));

        /// <summary>
        /// Identifies the Top Dependency Property.
        /// </summary>
        public static readonly DependencyProperty TopProperty
             = DependencyProperty.Register(
                 "Top", typeof(double?), typeof(ThicknessEditor), new PropertyMetadata(null, new PropertyChangedCallback(HandleComponentChanged)));

        /// <summary>
        /// Identifies the Right Dependency Property.
        /// </summary>
        public static readonly DependencyProperty RightProperty
             = DependencyProperty.Register(
                 "Right", typeof(double?), typeof(ThicknessEditor), new PropertyMetadata(null, new PropertyChangedCallback(HandleComponentChanged)));

        /// <summary>
        /// Identifies the Bottom Dependency Property.
        /// </summary>
        public static readonly DependencyProperty BottomProperty
             = DependencyProperty.Register(
                 "Bottom", typeof(double?), typeof(ThicknessEditor), new PropertyMetadata(null, new PropertyChangedCallback(HandleComponentChanged)));

        /// <summary>
        /// Gets or sets the left value.
        /// </summary>
        public double? Left
        {
            get => (double?)GetValue(LeftProperty);
            set => SetValue(LeftProperty, value);
        }

        /// <summary>
        /// Gets or sets the top value.
        /// </summary>
        public double? Top
        {
            get => (double?)GetValue(TopProperty);
            set => SetValue(TopProperty, value);
        }

        /// <summary>
        /// Gets or sets the right value.
        /// </summary>
        public double? Right
        {
            get => (double?)GetValue(RightProperty);
            set => SetValue(RightProperty, value);
        }

        /// <summary>
        /// Gets or sets the bottom value.
        /// </summary>
        public double? Bottom
        {
            get => (double?)GetValue(BottomProperty);
            set => SetValue(BottomProperty, value);
        }

        private static void HandleComponentChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            if (sender is ThicknessEditor editor)
            {
                editor.OnComponentChanged(e);
            }
        }

        /// <summary>
        /// Called when [component changed].
        /// </summary>
        /// <param name="e">The <see cref="DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
        private void OnComponentChanged(DependencyPropertyChangedEventArgs e)
        {
            bool shouldUpdate = false;

            if (e.Property == LeftProperty)
            {
                shouldUpdate = (double?)e.NewValue != _leftFromThickness;
            }
            else if (e.Property == RightProperty)
            {
                shouldUpdate = (double?)e.NewValue != _rightFromThickness;
            }
            else if (e.Property == TopProperty)
            {
                shouldUpdate = (double?)e.NewValue != _topFromThickness;
            }
            else if (e.Property == BottomProperty)
            {
                shouldUpdate = (double?)e.NewValue != _bottomFromThickness;
            }

            // Only a user edit that differs from the cached side rebuilds the Thickness. This
            // stops a feedback loop with HandleValueChanged.
            if (shouldUpdate)
            {
                // Empty sides count as 0. For example, with Left 5 and the rest empty the result
                // is Thickness(5, 0, 0, 0), and the empty fields then show 0.
                ThicknessValue = new Thickness(Left ?? 0, Top ?? 0, Right ?? 0, Bottom ?? 0);
            }
        }
    }
}
