/*
 * Hides or shows a scale in a scale host by checking whether the scale's location allows the side
 * that the host's position maps to. The location is read either from the scale or from the host's
 * owner, depending on which type owns the interaction-mode property. Initialization binds the
 * host's position into a private dependency property and, for owner-held locations, listens to the
 * owner. Either change recalculates desired visibility. Changes raised while initializing or
 * uninitializing are ignored.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// A scale visual presenter that defines behaviors for Location.
    /// </summary>
    internal sealed class CompositeScaleLocationPresenter : CompositeScaleInteractionModePresenter
    {
        private const string LogCategory = "Scale Location Presenter";

        private readonly DependencyProperty _locationProperty;
        private readonly DependencyProperty _positionProperty;

        /// <summary>
        /// Set while bindings and listeners are attached or removed, so the change callbacks they
        /// raise do not recalculate visibility.
        /// </summary>
        private readonly ScopedFlag _initializing = new ScopedFlag("Initializing Scale Location Presenter");
        /// <summary>
        /// When true, the host-position-to-side mapping is inverted and range editing is disabled.
        /// </summary>
        private readonly bool _dependent;

        /// <summary>
        /// Only created when the location lives on the host's owner rather than on the scale; null
        /// otherwise.
        /// </summary>
        private DependencyPropertyListener _locationListener;

        #region HostPosition DependencyProperty

        /// <summary>
        /// Binding the host's position into this property gives a change callback that a plain
        /// property read would not.
        /// </summary>
        private static readonly DependencyProperty HostPositionProperty =
            DependencyProperty.Register("HostPosition", typeof(RelativePosition), typeof(CompositeScaleLocationPresenter),
                new PropertyMetadata(RelativePosition.Near, HostPositionChangedShim));

        private RelativePosition HostPosition
        {
            get { return (RelativePosition)GetValue(HostPositionProperty); }
            set { SetValue(HostPositionProperty, value); }
        }

        private static void HostPositionChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((CompositeScaleLocationPresenter)d).OnHostPositionChanged();
        }

        #endregion HostPosition DependencyProperty

        ///<summary>
        /// Initializes a new instance of the <see cref="CompositeScaleLocationPresenter"/> class.
        ///</summary>
        /// <param name="interactionModeProperty">The <see cref="DependencyProperty"/> containing the interaction mode.</param>
        /// <param name="locationProperty">The <see cref="DependencyProperty"/> containing the location.</param>
        /// <param name="positionProperty">The <see cref="DependencyProperty"/> containing the position.</param>
        /// <param name="dependent">The indicator for whether the scale is dependent.</param>
        public CompositeScaleLocationPresenter(
            DependencyProperty interactionModeProperty,
            DependencyProperty locationProperty,
            DependencyProperty positionProperty, bool dependent = false)
            : base(interactionModeProperty, !dependent, !dependent)
        {
            // The base call passes !dependent for both edit flags, so a dependent scale never has
            // its minimum or maximum editable.
            _locationProperty = locationProperty;
            _positionProperty = positionProperty;
            _dependent = dependent;
        }

        /// <inheritdoc/>
        public override bool IsCompatible(ScaleHost host, IScale scale)
        {
            // CalculateDesiredVisibility asserts the scale is a DependencyObject when it reads the
            // location from it.
            return base.IsCompatible(host, scale) && scale is DependencyObject;
        }

        /// <inheritdoc/>
        protected override void InitializeCore(ScaleHost host, IScale scale)
        {
            base.InitializeCore(host, scale);
            using (_initializing.SetFlag())
            {
                // Raises OnHostPositionChanged, which is suppressed by the flag above.
                this.SetBinding(HostPositionProperty,
                    Create.Binding(host, _positionProperty));

                // If the location is a new scale property
                if (!IsScaleProperty)
                {
                    // A scale-owned location needs no listener.
                    _locationListener = new DependencyPropertyListener(host.Owner, _locationProperty);
                    _locationListener.Changed += OnOwnerLocationChanged;
                }
            }
        }

        /// <inheritdoc/>
        protected override void UninitializeCore(ScaleHost host, IScale scale)
        {
            using (_initializing.SetFlag())
            {
                this.ClearBinding(HostPositionProperty);
                if (_locationListener != null)
                {
                    _locationListener.Changed -= OnOwnerLocationChanged;
                    _locationListener = null;
                }
            }
            // Base cleanup runs after this class's binding and listener are removed, mirroring the
            // reverse order of InitializeCore.
            base.UninitializeCore(host, scale);
        }

        /// <inheritdoc/>
        protected override Visibility CalculateDesiredVisibility(IScale scale)
        {
            // Determine the location, from the scale if provided and from the Owner as a fallback.
            var location = (IsScaleProperty ? scale.AssertType<DependencyObject>() : Host.Owner)
                .GetValueOrDefault(s => s.GetValue(_locationProperty).AssertType<RelativeLocation>());
            // Non-dependent: host Near maps to Near and host Far maps to Far. Dependent: host Far
            // maps to Near and host Near maps to Far.
            var position = Host.GetValue(_positionProperty).AssertType<RelativePosition>()
                == (_dependent ? RelativePosition.Far : RelativePosition.Near)
                ? RelativeLocation.Near
                : RelativeLocation.Far;

            // Location is tested as flags, so a location holding both Near and Far keeps the scale
            // visible on either side.
            if (!location.HasFlag(position))
            {
                Log.Info(LogCategory,
                    "Setting DesiredVisibility to Collapsed for {0} scale in {1} host: {2}",
                    location, position, scale);
                return Visibility.Collapsed;
            }

            return base.CalculateDesiredVisibility(scale);
        }

        private void OnHostPositionChanged()
        {
            // Runs only outside initialization and uninitialization.
            if (!_initializing.IsSet)
            {
                UpdateDesiredVisibility();
            }
        }

        private void OnOwnerLocationChanged(object sender, DependencyPropertyListenerChangedEventArgs e)
        {
            // Runs only outside initialization and uninitialization.
            if (!_initializing.IsSet)
            {
                UpdateDesiredVisibility();
            }
        }
    }
}
