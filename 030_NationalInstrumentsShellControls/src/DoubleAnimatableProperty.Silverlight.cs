using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media.Animation;

namespace NationalInstruments.ShellControls
{
    /// <summary>
    /// Supports databinding in silverlight.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Animatable", Justification = "TODO")]
    public class DoubleAnimatableProperty : DependencyObject, INotifyPropertyChanged
    {
        double _value;
        bool _animate;
        DoubleAnimation _animation;
        Storyboard _storyboard;

        #region Constructors
        /// <overloads>
        /// Initializes a new instance of the <see cref="DoubleAnimatableProperty"/> class.
        /// </overloads>
        /// <summary>
        /// Initializes a new instance of the <see cref="DoubleAnimatableProperty"/> class with an
        /// initial value of zero and <see cref="Animate"/> initialized to <see langword="false"/>.
        /// </summary>
        public DoubleAnimatableProperty() : this(0.0)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DoubleAnimatableProperty"/> class with
        /// an initial value of <paramref name="initialValue"/> and <see cref="Animate"/>
        /// initialized to <see langword="false"/>.
        /// </summary>
        /// <param name="initialValue">The initial value for this instance.</param>
        public DoubleAnimatableProperty(double initialValue) : this(initialValue, true)
        {            
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DoubleAnimatableProperty"/> class with
        /// an initial value of <paramref name="initialValue"/>; <see cref="Animate"/>
        /// is initialized to <see langword="false"/>.
        /// </summary>
        /// <param name="initialValue">The initial value for this instance.</param>
        /// <param name="animate">Not used.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "animate", Justification = "TODO")]
        public DoubleAnimatableProperty(double initialValue, bool animate)
        {
            _value = initialValue;
            // AnimatedValue is registered with a default of 1.0, so it is set here to start equal
            // to the initial value.
            AnimatedValue = initialValue;
            // The animate argument is ignored and Animate always starts false.
            _animate = false;
        }
        #endregion

        #region Public Properties

        #region PropertyChanged
        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Animate
        /// <summary>
        /// Gets or sets whether or not to animate the <see cref="Value"/> when it is set.
        /// </summary>
        public bool Animate
        {
            get
            {
                return _animate;
            }
            set
            {
                _animate = value;
                OnPropertyChanged("Animate");
            }
        }
        #endregion

        #region Value
        /// <summary>
        /// Gets or sets the internal value of the property.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods", Justification = "This is standard")]
        public double Value
        {
            get
            {
                return _value;
            }
            set
            {
                // Exact comparison. Setting the current value raises no event and does not restart
                // an animation.
                if (_value != value)
                {
                    _value = value;
                    OnPropertyChanged("Value");
                    UpdateAnimatedValue();
                }
            }
        }
        #endregion

        #region AnimatedValue
        // This private property supports the animation
        static readonly DependencyProperty _animatedValueProperty =
            DependencyProperty.Register("AnimatedValue",
                typeof(double),
                typeof(DoubleAnimatableProperty),
                new FrameworkPropertyMetadata((double)1.0,
                    new PropertyChangedCallback(OnAnimatedValueChanged)));

        /// <summary>
        /// Gets or sets the animated value -- which may not be the same as the 
        /// current value, and should be used for display.
        /// </summary>
        public double AnimatedValue
        {
            get
            {
                return (double)GetValue(_animatedValueProperty);
            }
            set
            {
                SetValue(_animatedValueProperty, value);
            }
        }

        /// <summary>
        /// Raised on every change of the dependency property, including each animation frame, so
        /// bindings through INotifyPropertyChanged follow the animation.
        /// </summary>
        private static void OnAnimatedValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            DoubleAnimatableProperty prop = (DoubleAnimatableProperty)d;
            prop.OnPropertyChanged("AnimatedValue");
        }
        #endregion

        #region UpdateAnimatedValue
        /// <summary>
        /// Updates the <see cref="AnimatedValue"/> based on <see cref="Value"/>
        /// and <see cref="Animate"/>.
        /// </summary>
        protected virtual void UpdateAnimatedValue()
        {
            if (!Animate)
            {
                if (_storyboard != null)
                {
                    _storyboard.Stop();
                }
                AnimatedValue = Value;
                return;
            }

            // The displayed value is read before stopping, because stopping a storyboard returns
            // the property to its base value. Setting it back makes the new animation start from
            // where the old one was.
            double from = AnimatedValue;
            if (_storyboard != null)
            {
                _storyboard.Stop();
                AnimatedValue = from;
            }

            // One animation and storyboard are created on first use and reused for every later
            // change, targeting this object's AnimatedValue.
            if (_animation == null)
            {
                _animation = new DoubleAnimation();
                _storyboard = new Storyboard();
                _animation.Duration = new Duration(TimeSpan.FromMilliseconds(200));
                _storyboard.Children.Add(_animation);
                Storyboard.SetTarget(_animation, this);
                Storyboard.SetTargetProperty(_animation, new PropertyPath("AnimatedValue"));
            }

            // Example: a change from 0 to 10 during an animation currently showing 4 animates from
            // 4 to 10 over 200 ms.
            _animation.From = from;
            _animation.To = _value;
            _storyboard.Begin();
        }
        #endregion

        #endregion

        #region Protected Members
        /// <summary>
        /// Invokes the <see cref="PropertyChanged"/> event.
        /// </summary>
        /// <param name="propertyName">Name of changed property.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
