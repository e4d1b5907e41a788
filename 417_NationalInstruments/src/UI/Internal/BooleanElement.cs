/*
 * Model for a two-state control element that holds an on color, an off color and a current value,
 * and derives the display color from them. Changing Value or either color recomputes DisplayColor,
 * which raises an appearance change only when the color actually differs. The Value and color
 * setters then raise a property change with their key. The serialization and reset overrides tie
 * each key to its default, and CreateClone with CopyTo duplicates the state.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal
{
	internal class BooleanElement : ControlElement
	{
		#region Data
		private Color onColor;
		private Color offColor;
		private Color displayColor;
		private bool value;

		private const bool DefaultValue = false;
		#endregion

		#region Construction
		public BooleanElement()
			: this(null)
		{
		}

		public BooleanElement(object obj)
			: base(obj)
		{
			// DefaultOnColor and DefaultOffColor are virtual and called here, so an override runs
			// before a derived constructor body and must not rely on state set there.
			this.onColor = DefaultOnColor;
			this.offColor = DefaultOffColor;
			this.value = DefaultValue;

			// Value was just set to false, so the display color always starts as the off default.
			if (this.Value)
			{
				this.displayColor = DefaultOnColor;
			}
			else
			{
				this.displayColor = DefaultOffColor;
			}
		}
		#endregion

		#region Property Keys
		public static readonly PropertyKey PropertyOnColor = new PropertyKey("OnColor");
		public static readonly PropertyKey PropertyOffColor = new PropertyKey("OffColor");
		public static readonly PropertyKey PropertyValue = new PropertyKey("Value");
		#endregion

		#region Public Interface
		public Color OnColor
		{
			get
			{
				return this.onColor;
			}
			set
			{
				if (this.onColor != value)
				{
					this.onColor = value;
                    // Recomputed before the notification so handlers see the new display color,
                    // which changes only when this is the color for the current value.
                    this.SetDisplayColor();
					this.OnPropertyChanged(BooleanElement.PropertyOnColor);
				}
			}
		}

		public Color OffColor
		{
			get
			{
				return this.offColor;
			}
			set
			{
				if (this.offColor != value)
				{
					this.offColor = value;
                    this.SetDisplayColor();
					this.OnPropertyChanged(BooleanElement.PropertyOffColor);
				}
			}
		}

		protected virtual Color DefaultOnColor
		{
			get
			{
				return SystemColors.Control;
			}
		}

		protected virtual Color DefaultOffColor
		{
			get
			{
				return SystemColors.Control;
			}
		}

		public Color DisplayColor
		{
			get
			{
				return this.displayColor;
			}
			// Can be set directly, but the next value or color change overwrites it through
			// SetDisplayColor.
			set
			{
				if (this.displayColor != value)
				{
					this.displayColor = value;
					this.OnAppearanceChanged();
				}
			}
		}

		public bool Value
		{
			get
			{
				return this.value;
			}
			set
			{
				if (this.value != value)
				{
					this.value = value;
                    // OnValueChanged updates the display color and then raises an appearance
                    // change of its own, so one value change can raise two appearance changes.
                    this.OnValueChanged();
					this.OnPropertyChanged(BooleanElement.PropertyValue);
				}
			}
		}
		
		public override bool ShouldSerializeValue(object propertyKey)
		{
			if (propertyKey == BooleanElement.PropertyOnColor)
			{
				return this.OnColor != this.DefaultOnColor;
			}
			else if (propertyKey == BooleanElement.PropertyOffColor)
			{
				return this.OffColor != this.DefaultOffColor;
			}
			else if (propertyKey == BooleanElement.PropertyValue)
			{
				// Value defaults to false, so it is written out only when true.
				return this.Value;
			}
			else
			{
				return base.ShouldSerializeValue(propertyKey);
			}
		}

		/// <summary>
		/// Resets the value as a member of a parent ModelElement
		/// </summary>
		public override void ResetValue(object propertyKey)
		{
			// Resets go through the setters, so the usual display updates and change notifications
			// still fire.
			if (propertyKey == BooleanElement.PropertyOnColor)
			{
				this.OnColor = this.DefaultOnColor;
			}
			else if (propertyKey == BooleanElement.PropertyOffColor)
			{
				this.OffColor = this.DefaultOffColor;
			}
			else if (propertyKey == BooleanElement.PropertyValue)
			{
				this.Value = BooleanElement.DefaultValue;
			}
			else
			{
				base.ResetValue(propertyKey);
			}
		}
		#endregion
        
        #region Virtual Method

		protected override ControlElement CreateClone()
		{
			// Returns a plain BooleanElement, so a derived type must override this to clone as
			// itself.
			return new BooleanElement();
		}

		protected virtual void SetDisplayColor()
		{
            if (this.Value)
            {
                this.DisplayColor = this.OnColor;
            }
            else
            {
                this.DisplayColor = this.OffColor;
            }
		}

        protected virtual void OnValueChanged()
        {
            this.SetDisplayColor();
            this.OnAppearanceChanged();
        }

		protected virtual void OnStyleChanged()
		{
			this.OnAppearanceChanged();
		}

		protected override void CopyTo(ControlElement clone)
		{
			base.CopyTo(clone);

			// Fields are copied directly, so the clone raises no change events. The clone must be
			// a BooleanElement, or the cast yields null and the first assignment throws.
			BooleanElement booleanElementClone = clone as BooleanElement;
			booleanElementClone.onColor = this.onColor;
			booleanElementClone.offColor = this.offColor;
			booleanElementClone.displayColor = this.displayColor;
			booleanElementClone.value = this.value;
		}

		#endregion
	}
}
