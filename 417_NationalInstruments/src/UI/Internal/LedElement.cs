/*
 * Draws a boolean element as an LED whose style paints the foreground, clipped to the element
 * bounds, in the current display colour. Blinking runs on a WinForms timer whose ticks swap the
 * display colour between the on and off colours while the blink mode matches the value. Changing
 * BlinkMode starts or stops the timer and resets the display colour to match the value.
 * ShouldSerializeValue and ResetValue handle the style, blink mode and blink interval against
 * their defaults, passing other keys to the base.
 */
using System;
using System.Drawing;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal
{
	internal class LedElement : BooleanElement
	{
		private static readonly LedStyle DefaultStyle = LedStyle.Round;
		private LedStyle style;
		public const LedBlinkMode DefaultBlinkMode = LedBlinkMode.None;
		private LedBlinkMode blinkMode;
		private static readonly TimeSpan DefaultBlinkInterval = TimeSpan.FromMilliseconds(500.0);
		private TimeSpan blinkInterval;
		private System.Windows.Forms.Timer timer;
		public static readonly PropertyKey PropertyStyle = new PropertyKey("Style");
		public static readonly PropertyKey PropertyBlinkMode = new PropertyKey("BlinkMode");
		public static readonly PropertyKey PropertyBlinkInterval = new PropertyKey("BlinkInterval");
		public LedStyle Style
		{
			get
			{
				return style;
			}
			set
			{
				if (style != value)
				{
					style = value;
					OnAppearanceChanged();
					OnPropertyChanged(PropertyStyle);
				}
			}
		}
		public LedBlinkMode BlinkMode
		{
			get
			{
				return blinkMode;
			}
			set
			{
				if (blinkMode != value)
				{
					blinkMode = value;
					if (value == LedBlinkMode.None)
					{
						timer.Stop();
					}
					else
					{
						timer.Start();
					}
					// Resetting the colour here keeps a stopped blink from leaving the LED in the
					// opposite colour.
					base.DisplayColor = (base.Value ? base.OnColor : base.OffColor);
					OnPropertyChanged(PropertyBlinkMode);
				}
			}
		}
		public TimeSpan BlinkInterval
		{
			get
			{
				return blinkInterval;
			}
			set
			{
				if (blinkInterval != value)
				{
					blinkInterval = value;
					// The cast drops fractional milliseconds, so 2.7 ms becomes 2; a span under 1
					// ms becomes 0, which the WinForms Timer rejects.
					timer.Interval = (int)blinkInterval.TotalMilliseconds;
					OnPropertyChanged(PropertyBlinkInterval);
				}
			}
		}
		protected override Color DefaultOnColor
		{
			get
			{
				return Color.Lime;
			}
		}
		protected override Color DefaultOffColor
		{
			get
			{
				return Color.DarkGreen;
			}
		}
		/// <summary>
		/// Creates no timer; CreateClone uses this constructor and CopyTo then gives the clone its
		/// own timer.
		/// </summary>
		public LedElement()
		{
		}
		public LedElement(object obj)
			: base(obj)
		{
			// The timer must exist before BlinkMode and BlinkInterval are set, because both
			// setters use it.
			timer = new System.Windows.Forms.Timer();
			timer.Tick += TimerElapsed;
			BlinkMode = LedBlinkMode.None;
			BlinkInterval = DefaultBlinkInterval;
			Style = DefaultStyle;
			base.OnColor = DefaultOnColor;
			base.OffColor = DefaultOffColor;
			base.DrawPhases = DrawPhases.Foreground;
		}
		protected override void Dispose(bool disposing)
		{
			// The null check and clearing the field make a second Dispose call do nothing here;
			// Tick is unhooked before the timer is disposed.
			if (timer != null)
			{
				timer.Enabled = false;
				timer.Tick -= TimerElapsed;
				timer.Dispose();
				timer = null;
			}
			base.Dispose(disposing);
		}
		protected override ControlElement CreateClone()
		{
			return new LedElement();
		}
		protected override void DrawForeground(ComponentDrawArgsInternal args)
		{
			using (GraphicsScope.CreateClipScope(args.Graphics, args.Bounds))
			{
				style.Draw(base.Owner, new LedStyleDrawArgs(args.Graphics, args.Bounds, base.DisplayColor, base.Value));
			}
		}
		protected void TimerElapsed(object o, EventArgs e)
		{
			// For example, in BlinkWhenOn mode a tick while the value is false leaves the colour
			// unchanged.
			if ((BlinkMode == LedBlinkMode.BlinkWhenOff && !base.Value) || (BlinkMode == LedBlinkMode.BlinkWhenOn && base.Value))
			{
				BlinkColors();
			}
		}
		protected void BlinkColors()
		{
			if (base.DisplayColor == base.OnColor)
			{
				base.DisplayColor = base.OffColor;
			}
			else
			{
				base.DisplayColor = base.OnColor;
			}
		}
		public override bool ShouldSerializeValue(object propertyKey)
		{
			if (propertyKey == PropertyBlinkInterval)
			{
				return BlinkInterval != DefaultBlinkInterval;
			}
			if (propertyKey == PropertyBlinkMode)
			{
				return BlinkMode != LedBlinkMode.None;
			}
			if (propertyKey == PropertyStyle)
			{
				return Style != DefaultStyle;
			}
			return base.ShouldSerializeValue(propertyKey);
		}
		public override void ResetValue(object propertyKey)
		{
			if (propertyKey == PropertyBlinkInterval)
			{
				BlinkInterval = DefaultBlinkInterval;
			}
			else if (propertyKey == PropertyBlinkMode)
			{
				BlinkMode = LedBlinkMode.None;
			}
			else if (propertyKey == PropertyStyle)
			{
				Style = DefaultStyle;
			}
			else
			{
				base.ResetValue(propertyKey);
			}
		}
		protected override void CopyTo(ControlElement clone)
		{
			base.CopyTo(clone);
			LedElement obj = clone as LedElement;
			// Fields are copied directly, bypassing the setters and their change notifications,
			// and the clone gets its own timer bound to its own TimerElapsed with the source
			// timer's state.
			obj.blinkInterval = blinkInterval;
			obj.blinkMode = blinkMode;
			obj.style = style;
			obj.timer = new System.Windows.Forms.Timer();
			obj.timer.Tick += obj.TimerElapsed;
			obj.timer.Enabled = timer.Enabled;
			obj.timer.Interval = timer.Interval;
			obj.timer.Tag = timer.Tag;
		}
	}
}
