using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
	/// <summary>
	/// Represents a base abstract class that defines common functionality for division lines
	/// that span <see cref="RangeScale"/> controls.
	/// </summary>
	public abstract class RangeScaleDivisions : DependencyObject, IFreezable
	{
		/// <summary>
		/// Identifies the <see cref="RangeScaleDivisions.TickBrush"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty TickBrushProperty =
			DependencyProperty.Register("TickBrush", typeof(Brush), typeof(RangeScaleDivisions), new PropertyMetadata(new SolidColorBrush(Colors.Black), TickBrushChangedShim));

		/// <summary>
		/// Identifies the <see cref="RangeScaleDivisions.TickThickness"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty TickThicknessProperty =
			DependencyProperty.Register("TickThickness", typeof(double), typeof(RangeScaleDivisions), new PropertyMetadata(1.0, TickThicknessChangedShim));

		/// <summary>
		/// Identifies the <see cref="RangeScaleDivisions.TickVisibility"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty TickVisibilityProperty =
			DependencyProperty.Register("TickVisibility", typeof(Visibility),
						   typeof(RangeScaleDivisions), new PropertyMetadata(Visibility.Visible, TickVisibilityChangedShim));

		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AUTOGEN: Initializes static members.")]
		static RangeScaleDivisions()
		{
		}

		/// <summary>
		/// Gets or sets the <see cref="Brush"/> used to paint the divisions of linear scales.
		/// </summary>
		/// <exception cref="InvalidOperationException">The set operation occurred after the element was frozen.</exception>
		[System.ComponentModel.Category("Appearance")]
		public Brush TickBrush
		{
			get { return (Brush)GetValue(TickBrushProperty); }
			set { SetValue(TickBrushProperty, value); }
		}

		private static void TickBrushChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			RangeScaleDivisions source = (RangeScaleDivisions)d;
			// This flag is set only while the handler itself writes the old value back, so the
			// re-entrant callback caused by that write returns here instead of being treated as a
			// new change.
			if (source._privateBackingFieldForProperty_TickBrush_RevertingDependencyPropertyChange_SL)
				return;
			if (source.IsFrozen)
			{
				// While frozen, the old value is restored before the guard fails, so the object
				// keeps its previous brush even when the failure is caught.
				source._privateBackingFieldForProperty_TickBrush_RevertingDependencyPropertyChange_SL = true;
				source.SetValue(RangeScaleDivisions.TickBrushProperty, e.OldValue);
				source._privateBackingFieldForProperty_TickBrush_RevertingDependencyPropertyChange_SL = false;
				{
					Guard<RangeScaleDivisions> _guardTmpVar0 = DalneLix.GuardValue<RangeScaleDivisions>(source, "this");
					_guardTmpVar0.Satisfies(false, "Cannot set a property on object '{0}' because it is in a read-only state.", source);
				}
			}
			// Listening moves from the old brush to the new one, so changes inside the current
			// brush are raised as SubpropertyChanged on this object.
			FreezableExtensions.SafeSubpropertyChanged(e.OldValue, source.TickBrushSubpropertyChanged_SL, false);
			FreezableExtensions.SafeSubpropertyChanged(e.NewValue, source.TickBrushSubpropertyChanged_SL, true);
			source.OnSubpropertyChanged();
		}

		private void TickBrushSubpropertyChanged_SL(object sender, EventArgs e)
		{
			OnSubpropertyChanged();
		}

		/// <summary>
		/// Gets or sets the thickness of the divisions in the scale.
		/// </summary>
		/// <exception cref="InvalidOperationException">The set operation occurred after the element was frozen.</exception>
		[System.ComponentModel.Category("Appearance")]
		public double TickThickness
		{
			get { return (double)GetValue(TickThicknessProperty); }
			set { SetValue(TickThicknessProperty, value); }
		}

		private static void TickThicknessChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			RangeScaleDivisions source = (RangeScaleDivisions)d;
			if (source._privateBackingFieldForProperty_TickThickness_RevertingDependencyPropertyChange_SL)
				return;
			if (source.IsFrozen)
			{
				source._privateBackingFieldForProperty_TickThickness_RevertingDependencyPropertyChange_SL = true;
				source.SetValue(RangeScaleDivisions.TickThicknessProperty, e.OldValue);
				source._privateBackingFieldForProperty_TickThickness_RevertingDependencyPropertyChange_SL = false;
				{
					Guard<RangeScaleDivisions> _guardTmpVar0 = DalneLix.GuardValue<RangeScaleDivisions>(source, "this");
					_guardTmpVar0.Satisfies(false, "Cannot set a property on object '{0}' because it is in a read-only state.", source);
				}
			}
			object val = e.NewValue;
			// Negative thickness is coerced. The corrected value is written back, which calls this
			// handler again, and that second call raises the change, so only one notification is
			// sent.
			object coercedValue = DependencyPropertyCallbacks.CoerceNonNegative<double>(d, val);
			if (!object.Equals(coercedValue, val))
				source.SetValue(RangeScaleDivisions.TickThicknessProperty, coercedValue);
			else
				source.OnSubpropertyChanged();
		}

		/// <summary>
		/// Gets or sets the <see cref="Visibility"/> of the <see cref="RangeScaleDivisions.TickBrush"/>.
		/// </summary>
		/// <exception cref="InvalidOperationException">The set operation occurred after the element was frozen.</exception>
		/// <exception cref="ArgumentException">The <see cref="Visibility"/> used in the setter was invalid.</exception>
		[System.ComponentModel.Category("Appearance")]
		public Visibility TickVisibility
		{
			get { return (Visibility)GetValue(TickVisibilityProperty); }
			set { SetValue(TickVisibilityProperty, value); }
		}

		private static void TickVisibilityChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			RangeScaleDivisions source = (RangeScaleDivisions)d;
			if (source._privateBackingFieldForProperty_TickVisibility_RevertingDependencyPropertyChange_SL)
				return;
			if (source.IsFrozen)
			{
				source._privateBackingFieldForProperty_TickVisibility_RevertingDependencyPropertyChange_SL = true;
				source.SetValue(RangeScaleDivisions.TickVisibilityProperty, e.OldValue);
				source._privateBackingFieldForProperty_TickVisibility_RevertingDependencyPropertyChange_SL = false;
				{
					Guard<RangeScaleDivisions> _guardTmpVar0 = DalneLix.GuardValue<RangeScaleDivisions>(source, "this");
					_guardTmpVar0.Satisfies(false, "Cannot set a property on object '{0}' because it is in a read-only state.", source);
				}
			}
			object val = e.NewValue;
			// The enum is checked here because a Visibility-typed dependency property can still
			// receive an undefined numeric value. An undefined value is reverted before the guard
			// fails.
			bool valueIsValidEnum = DependencyPropertyCallbacks.IsValidEnum<Visibility>(val);
			if (!valueIsValidEnum)
			{
				source._privateBackingFieldForProperty_TickVisibility_RevertingDependencyPropertyChange_SL = true;
				source.SetValue(RangeScaleDivisions.TickVisibilityProperty, e.OldValue);
				source._privateBackingFieldForProperty_TickVisibility_RevertingDependencyPropertyChange_SL = false;
				{
					Guard<object> _guardTmpVar1 = DalneLix.GuardParam<object>(val, "value");
					_guardTmpVar1.Satisfies(false, "'{0}' is not a valid value for property 'TickVisibility'.", val);
				}
			}
			source.OnSubpropertyChanged();
		}

		// SILVERLIGHT - BEGIN - Freeze

		bool _privateBackingFieldForProperty_IsFrozen;

		/// <summary>
		/// Gets a value indicating whether this object is in a read-only state.
		/// </summary>
		public bool IsFrozen
		{
			get { return _privateBackingFieldForProperty_IsFrozen; }
		}

		bool _privateBackingFieldForProperty_TickBrush_RevertingDependencyPropertyChange_SL;
		bool _privateBackingFieldForProperty_TickThickness_RevertingDependencyPropertyChange_SL;
		bool _privateBackingFieldForProperty_TickVisibility_RevertingDependencyPropertyChange_SL;

		// Only private because we don't want immediate consumers of this class
		// (LinearScaleDivisions/RadialScaleDivisions) to be able to externally raise
		// SubpropertyChanged, since it is a signal that the state of the object has changed.
		// If we need them to raise it in the future, we can make it public then.
		System.EventHandler _privateBackingFieldForEvent_SubpropertyChanged;

		event EventHandler IFreezable.SubpropertyChanged
		{
			// Once frozen, handlers can be neither added nor removed, and Freeze has already
			// cleared the list, so a frozen object never raises this event.
			add { if (!IsFrozen) _privateBackingFieldForEvent_SubpropertyChanged += value; }
			remove { if (!IsFrozen) _privateBackingFieldForEvent_SubpropertyChanged -= value; }
		}

		/// <summary>
		/// Makes a <see cref="Freezable"/> unmodifiable.
		/// </summary>
		public void Freeze()
		{
			if (!IsFrozen)
			{
				// Contained freezables such as the brush are frozen first, while this object still
				// counts as writable.
				FreezeProperties();
				// Handlers are dropped because no further changes can be reported after freezing.
				_privateBackingFieldForEvent_SubpropertyChanged = null;
				_privateBackingFieldForProperty_IsFrozen = true;
			}
		}

		/// <summary>
		/// Calls Freeze on each Freezable.
		/// </summary>
		protected virtual void FreezeProperties()
		{
			// Subclasses that hold further freezable values override this to freeze them, and they
			// should still call the base implementation so the brush is frozen too.
			FreezableExtensions.SafeFreeze(TickBrush);
		}

		/// <summary>
		/// Indicates that a sub-value on an encapsulated <see cref="Freezable"/> object has been changed.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate", Justification = "Supports the SubpropertyChanged event.")]
		protected void OnSubpropertyChanged()
		{
			// A local copy is taken so that a handler removed between the null check and the call
			// cannot cause a null invocation.
			var subpropertyChanged = _privateBackingFieldForEvent_SubpropertyChanged;
			if (!ReferenceEquals(subpropertyChanged, null))
				subpropertyChanged(this, EventArgs.Empty);
		}

		// SILVERLIGHT - END
	}
}
