using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Internal;
using NationalInstruments.Restricted;
using System.ComponentModel;

namespace NationalInstruments.Controls
{
	/// <summary>
	/// Represents a control that visually indicates speed of a vehicle--specifically a tachometer, which measures RPMs of a vehicle.
	/// </summary>
	public class Tachometer : VehicleNumericControl
	{
		#region Public Dependency Properties

		#region WarningArcThreshold

		/// <summary>
		/// Identifies the WarningArcThreshold dependency property.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AUTOGEN: Initializes static members.")]
		public static readonly DependencyProperty WarningArcThresholdProperty = DependencyProperty.Register(
			"WarningArcThreshold",
			typeof(double),
			typeof(Tachometer),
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
			var target = (Tachometer)d;
			var newValue = e.NewValue;
			// Negative thresholds are replaced by the non-negative result, so a threshold of -5 is
			// stored as the coerced value instead.
			object coercedValue = DependencyPropertyCallbacks.CoerceNonNegative<double>(d, newValue);
			// coerce the value to be non-negative
			if (!object.Equals(coercedValue, newValue))
			{
				// Writing the coerced value re-enters this callback with a value that passes, so
				// the threshold is updated once, in that nested call.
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
			typeof(Tachometer),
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
		/// Identifies the Label dependency property (written new: 362's tachometer model writes its label as the control's
		/// Label attribute, "RPM" by default, and its view model sets it).
		/// </summary>
		public static readonly DependencyProperty LabelProperty = DependencyProperty.Register(
			"Label",
			typeof(object),
			typeof(Tachometer),
			new PropertyMetadata("RPM"));

		/// <summary>
		/// Gets or sets the label of the tachometer's dial (the unit it measures in).
		/// </summary>
		[Category("Appearance")]
		public object Label
		{
			get { return GetValue(LabelProperty); }
			set { SetValue(LabelProperty, value); }
		}

		/// <summary>
		/// Identifies the ScaleArc dependency property.
		/// </summary>
		public static readonly DependencyProperty ScaleArcProperty = DependencyProperty.Register(
			"ScaleArc",
			typeof(ArcSweep),
			typeof(Tachometer),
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
			var target = (Tachometer)d;
			var localValue = target.ReadLocalValue(ScaleArcProperty);
			// Only the shared default is frozen; a locally set arc stays modifiable.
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
			typeof(NumericScale),
			typeof(Tachometer),
			new PropertyMetadata(null, ScaleChangedShim));

		/// <summary>
		/// Gets or sets a NumericScale value that represents the control's scale.
		/// </summary>
		[Category("Appearance")]
		public NumericScale Scale
		{
			get { return (NumericScale)GetValue(ScaleProperty); }
			set { SetValue(ScaleProperty, value); }
		}
		private static void ScaleChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var target = (Tachometer)d;
			var localValue = target.ReadLocalValue(ScaleProperty);
			// A scale without a local value is frozen when it can be; a scale element can't, so
			// each tachometer has its own default scale instead of a shared one.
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
		/// Initializes a new instance of the Tachometer class.
		/// </summary>
		public Tachometer()
		{
			DefaultStyleKey = typeof(Tachometer);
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
			// The flag is recomputed after the base handler so it compares the newly coerced value
			// against the threshold.
			UpdateIsAboveThreshold();
		}

		#endregion // Protected Methods

		#region Private Methods

		private void InitializeInstance()
		{
			// The tachometer only displays engine speed, so it cannot be edited by the user.
			IsReadOnly = true;
			// Each tachometer gets its own default scale (a scale is an element and can't be shared).
			this.SafeSetCurrentValue(ScaleProperty, new NumericScale());
			// The flag is computed once at construction because the change callbacks do not run
			// for default values.
			UpdateIsAboveThreshold();
		}

		private void UpdateIsAboveThreshold()
		{
		    // The comparison is strict, so a value equal to the threshold gives false; with the
		    // default threshold of 0, any positive value gives true.
		    IsAboveThreshold = CoercedValue > WarningArcThreshold;
		}

		private void OnWarningArcThresholdChanged()
		{
			UpdateIsAboveThreshold();
		}

		#endregion // Private Methods

		#region Private Types
		#endregion
		#region Private Data
		#endregion // Private Data
	}
}
