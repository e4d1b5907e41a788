using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Internal;
using NationalInstruments.Restricted;
using NationalInstruments.Controls.Converters;
using System.ComponentModel;
using NationalInstruments.Core;

namespace NationalInstruments.Controls
{
	/// <summary>
	/// Represents a control that visually indicates speed of a
	/// vehicle. 
	/// </summary>
	public partial class Speedometer : VehicleNumericControl
	{
		#region Public Dependency Properties

		#region ScaleType

		/// <summary>
		/// Identifies the ScaleType dependency property.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AUTOGEN: Initializes static members.")]
		public static readonly DependencyProperty ScaleTypeProperty = DependencyProperty.Register(
			"ScaleType",
			typeof(SpeedometerScaleType),
			typeof(Speedometer),
			new PropertyMetadata(SpeedometerScaleType.Mph, ScaleTypeChangedShim));

		/// <summary>
		/// Gets or sets a SpeedometerScaleType enum value
		/// that specifies whether the control's value is measured
		/// in miles per hour(mph) or kilometers per hour(kph).
		/// </summary>
		[Category("Appearance")]
		public SpeedometerScaleType ScaleType
		{
			get { return (SpeedometerScaleType)GetValue(ScaleTypeProperty); }
			set { SetValue(ScaleTypeProperty, value); }
		}
		private static void ScaleTypeChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var target = (Speedometer)d;
			// While the invalid value is being reverted, the nested change callback returns here
			// so the revert neither re-validates nor reaches OnScaleTypeChanged.
			if (target._privateBackingFieldForProperty_ScaleType_RevertingDependencyPropertyChange_SL)
			{
				return;
			}
			var newValue = e.NewValue;
			// Only null fails validation, because ScaleType is a reference type whose valid values
			// are the Mph and Kph instances.
			var coerceValue = ScaleTypeValidate(newValue);
			// An invalid value is reverted to the old value before the validation error is raised.
			if (!coerceValue)
			{
				// The flag stays set only around SetValue so the callback fired by the revert is
				// ignored; the old value is restored before the error is raised.
				target._privateBackingFieldForProperty_ScaleType_RevertingDependencyPropertyChange_SL = true;
				target.SetValue(ScaleTypeProperty, e.OldValue);
				target._privateBackingFieldForProperty_ScaleType_RevertingDependencyPropertyChange_SL = false;
				var guard = DalneLix.GuardParam(newValue, "value");
				guard.Satisfies(false, "'{0}' is not a valid value for property 'ScaleType'.", new object [] { newValue });
			}
			// This is reached only for a value that passed validation or after the guard has
			// thrown, so scales are never updated for a null scale type.
			target.OnScaleTypeChanged();
		}

		#endregion // ScaleType

		#region WarningArcThreshold

		/// <summary>
		/// Identifies the WarningArcThreshold dependency property.
		/// </summary>
		public static readonly DependencyProperty WarningArcThresholdProperty = DependencyProperty.Register(
			"WarningArcThreshold",
			typeof(double),
			typeof(Speedometer),
			new PropertyMetadata(0.0, WarningArcThresholdChangedShim));

		/// <summary>
		/// Gets or sets the value at which the arc display will change colors to alert the user that the threshold has been met.
		/// </summary>
		[Category("Behavior")]
		public double WarningArcThreshold
		{
			get { return (double)GetValue(WarningArcThresholdProperty); }
			set { SetValue(WarningArcThresholdProperty, value); }
		}
		private static void WarningArcThresholdChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var target = (Speedometer)d;
			var newValue = e.NewValue;
			// Negative thresholds are replaced by the non-negative result; for example -5 would be
			// stored as the coerced value instead.
			object coercedValue = DependencyPropertyCallbacks.CoerceNonNegative<double>(d, newValue);
			// coerce the value to be non-negative
			if (!object.Equals(coercedValue, newValue))
			{
				// Setting the coerced value fires this callback again with a value that passes, so
				// the threshold update runs once, from that nested call.
				target.SetValue(WarningArcThresholdProperty, coercedValue);
				return;
			}
			target.OnWarningArcThresholdChanged();
		}

		#endregion // WarningArcThreshold

		#region IsAboveThreshold

		/// <summary>
		/// Identifies the IsAboveThreshold dependency property.
		/// </summary>
		private  static readonly DependencyProperty IsAboveThresholdPropertyKey = DependencyProperty.Register(
			"IsAboveThreshold",
			typeof(bool),
			typeof(Speedometer),
			new PropertyMetadata(false));

		/// <summary>
		/// Identifies the IsAboveThreshold dependency property.
		/// </summary>
		internal static readonly DependencyProperty IsAboveThresholdProperty = IsAboveThresholdPropertyKey;
		/// <summary>
		/// Represents false if the value of the CoercedValue property is lower than the WarningArcThreshold property value. 
		/// Represents true if the value of the CoercedValue property is greater than the WarningArcThreshold property value.
		/// </summary>
		[Category("Data")]
		public bool IsAboveThreshold
		{
			get
			{
				return (bool)GetValue(IsAboveThresholdProperty); 
			}
			private set
			{ 
				SetValue(IsAboveThresholdPropertyKey, value);
			}
		}

		#endregion
		#region ScaleArc

		/// <summary>
		/// Identifies the ScaleArc dependency property.
		/// </summary>
		public static readonly DependencyProperty ScaleArcProperty = DependencyProperty.Register(
			"ScaleArc",
			typeof(ArcSweep),
			typeof(Speedometer),
			new PropertyMetadata(new ArcSweep(120, 300).SafeFreeze(), ScaleArcChangedShim));

		/// <summary>
		/// Gets or sets an ArcSweep value that represents a range of angles for the scale arc.
		/// </summary>
		[Category("Appearance")]
		public ArcSweep ScaleArc
		{
			get { return (ArcSweep)GetValue(ScaleArcProperty); }
			set { SetValue(ScaleArcProperty, value); }
		}
		private static void ScaleArcChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var target = (Speedometer)d;
			var localValue = target.ReadLocalValue(ScaleArcProperty);
			// Only the shared default is frozen here; a locally set arc is left alone so the
			// caller can keep editing it.
			if (object.ReferenceEquals(localValue, DependencyProperty.UnsetValue))
			{
				(e.NewValue as Freezable).SafeFreeze();
			}
		}
		#endregion // ScaleArc

		#region Scale

		/// <summary>
		/// Identifies the Scale dependency property.
		/// </summary>
		public static readonly DependencyProperty ScaleProperty = DependencyProperty.Register(
			"Scale",
			typeof(PrimaryNumericScale),
			typeof(Speedometer),
			new PropertyMetadata(null, ScaleChangedShim));

		/// <summary>
		/// Gets or sets a PrimaryNumericScale value that represents the control's scale.
		/// </summary>
		[Category("Appearance")]
		public PrimaryNumericScale Scale
		{
			get { return (PrimaryNumericScale)GetValue(ScaleProperty); }
			set { SetValue(ScaleProperty, value); }
		}
		private static void ScaleChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var target = (Speedometer)d;
			var localValue = target.ReadLocalValue(ScaleProperty);
			// A scale without a local value is frozen when it can be; a scale element can't, so
			// each speedometer has its own default scale, which UpdateScales maps too.
			if (object.ReferenceEquals(localValue, DependencyProperty.UnsetValue))
			{
				(e.NewValue as Freezable).SafeFreeze();
			}
		}

		#endregion // Scale
		#endregion // Public Dependency Properties

		#region Public Types

		#endregion // Public Types

		#region Construction/Finalization

		/// <summary>
		/// Initializes a new instance of the Speedometer class.
		/// </summary>
		public Speedometer()
		{
			DefaultStyleKey = typeof(Speedometer);
			InitializeInstance();
		}

		#endregion // Construction/Finalization

		#region Public Methods

		#endregion // Public Methods

		#region Public Events
		#endregion // Public Events

		#region Protected EventHandlers

		#endregion // Protected EventHandlers

		#region Protected Methods

		/// <summary>
		/// This method allows derived classes to be notified when CoercedValueProperty
		/// has changed.
		/// </summary>
		/// <param name="oldValue">
		/// Old value.
		/// </param>
		/// <param name="newValue">
		/// New value.
		/// </param>
		protected override void OnCoercedValueChanged(double oldValue, double newValue)
		{
			base.OnCoercedValueChanged(oldValue, newValue);
			// The flag is recomputed after the base handler so it reflects the newly coerced
			// value.
			UpdateIsAboveThreshold();
		}

		#endregion // Protected Methods

		#region Private Methods

		private void UpdateIsAboveThreshold()
		{
		    // The comparison is strict, so a value equal to the threshold does not count as above
		    // it; with the default threshold of 0, a value of 0 gives false.
		    IsAboveThreshold = CoercedValue > WarningArcThreshold;
		}

		private static bool ScaleTypeValidate(object value)
		{
			return !object.ReferenceEquals(value, null);
		}

		private void OnWarningArcThresholdChanged()
		{
			UpdateIsAboveThreshold();
		}
		private void OnLoaded(object sender, RoutedEventArgs e)
		{
			// Scales are first mapped on load, since a scale type set before load does nothing
			// while _loaded is false.
			if (ScaleType != null)
			{
				ScaleType.UpdateScales(this);
			}
			_loaded = true;
		}
		private void OnScaleTypeChanged()
		{
			// Before the control has loaded, changes are left for OnLoaded to apply so the scales
			// are not updated twice.
			if (_loaded && ScaleType != null)
			{
				ScaleType.UpdateScales(this);
			}
		}
		#endregion // Private Methods

		#region Private Types
		#endregion
		#region Private Data
		/// <summary>
		/// Set only for the span of a revert, so the change callback can tell its own reset apart
		/// from a caller's change.
		/// </summary>
		private bool _privateBackingFieldForProperty_ScaleType_RevertingDependencyPropertyChange_SL;
		private bool _loaded = false;
		#endregion // Private Data
	}
}
