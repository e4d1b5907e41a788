/*
 * Specializes the graph's y axis for digital data. Layout, drawing, tooltips and tree-box bounds
 * are delegated to a DigitalYInnerAxisElement on the left side. Mouse hover and move events from
 * that inner element are raised again from this axis through its own event list, so subscribers
 * attach here. Setters for grid, width, font and group colors notify only on a real change.
 * HitTreeBox toggles the collapse state of the waveform whose tree box contains a point.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using NationalInstruments.Design;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal
{
	internal class DigitalYAxisElement : YAxisElement
	{
		#region Private Fields
		private static readonly Color DefaultMajorGridColor = Color.FromArgb(0, 102, 0);
		private static readonly Color DefaultMinorGridColor = Color.FromArgb(0, 51, 0);
		private const bool DefaultMajorGridVisible = false;
		private const bool DefaultMinorGridVisible = false;
		private const int DefaultMaximumWidth = int.MaxValue;
		/// <summary>
		/// A null font means the axis follows its parent's font; see LabelFont.
		/// </summary>
		private static readonly Font DefaultLabelFont = null;
		private static readonly Color DefaultGroupNodeColor = SystemColors.ControlDark;
		private static readonly Color DefaultGroupLineColor = SystemColors.WindowText;

		private Font _labelFont = DefaultLabelFont;
		private Color _minorGridColor = DefaultMinorGridColor;
		private bool _minorGridVisible = DefaultMinorGridVisible;
		private Color _majorGridColor = DefaultMajorGridColor;
		private bool _majorGridVisible = DefaultMajorGridVisible;

		private int _maximumWidth = DefaultMaximumWidth;
		
		private Color _groupLineColor = DefaultGroupLineColor;
		private Color _groupNodeColor = DefaultGroupNodeColor;
		#endregion 

		#region Events and event delegate definitions

		/// <summary>
		/// Keys into the Events list, one per forwarded event; each is told apart by object
		/// identity.
		/// </summary>
		public static readonly object EventYAxisMouseHover = new object();
		public static readonly object EventYAxisMouseMove = new object();

		#endregion

		#region PropertyKeys
		
		public static readonly PropertyKey PropertyMajorGridColor = new PropertyKey("MajorGridColor");
		public static readonly PropertyKey PropertyMajorGridVisible = new PropertyKey("MajorGridVisible");
		public static readonly PropertyKey PropertyMinorGridColor = new PropertyKey("MinorGridColor");
		public static readonly PropertyKey PropertyMinorGridVisible = new PropertyKey("MinorGridVisible");
		public static readonly PropertyKey PropertyMaximumWidth = new PropertyKey("MaximumWidth");
		public static readonly PropertyKey PropertyLabelFont = new PropertyKey("LabelFont");
		#endregion

		#region Constructors
		public DigitalYAxisElement(object obj) : base(obj)
		{
			_groupNodeColor = DefaultGroupNodeColor;
			_groupLineColor = DefaultGroupLineColor;
			_labelFont = DefaultLabelFont;
			_majorGridColor = DefaultMajorGridColor;
			_majorGridVisible = DefaultMajorGridVisible;
			_minorGridColor = DefaultMinorGridColor;
			_minorGridVisible = DefaultMinorGridVisible;
			_maximumWidth = DefaultMaximumWidth;
			
			InteractionMode = ScaleInteractionMode.None;

			// Relies on InnerAxisLeft being a DigitalYInnerAxisElement, which
			// CreateYInnerAxisElement builds; Dispose removes both handlers.
			DigitalInnerAxisElement.YAxisMouseHover += new EventHandler(OnYAxisMouseHover);
			DigitalInnerAxisElement.YAxisMouseMove += new MouseEventHandler(OnYAxisMouseMove);
		}
		#endregion
		#region Inner DigitalYAxisElement

        public DigitalYInnerAxisElement DigitalInnerAxisElement
		{
			// Null if the left inner axis is some other type.
			get {return InnerAxisLeft as DigitalYInnerAxisElement;}
		}
		#endregion

		#region Protected Methods

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				lock (this)
				{
					// Removing a newly created delegate works because delegate equality compares
					// target and method.
					DigitalInnerAxisElement.YAxisMouseMove -= new MouseEventHandler(OnYAxisMouseMove);
					DigitalInnerAxisElement.YAxisMouseHover -= new EventHandler(OnYAxisMouseHover);
				}
			}
			base.Dispose (disposing);
		}
		
		#endregion

		#region Bubbled Events
		protected virtual void OnYAxisMouseHover(object sender, System.EventArgs e)
		{
			// Raised again with this axis as sender, so handlers see the outer axis and not the
			// inner element.
			RaiseEvent(e, EventYAxisMouseHover);
		}

		protected virtual void OnYAxisMouseMove(object sender, MouseEventArgs e)
		{
			RaiseMouseEvent(e, EventYAxisMouseMove);
		}

		public event MouseEventHandler YAxisMouseMove
		{
			add {AddEventHandler(EventYAxisMouseMove, value);}
			remove {RemoveEventHandler(EventYAxisMouseMove, value);}
		}

		public event EventHandler YAxisMouseHover
		{
			add {AddEventHandler(EventYAxisMouseHover, value);}
			remove {RemoveEventHandler(EventYAxisMouseHover, value);}
		}
		#endregion

		#region Raising Events
		protected void RaiseEvent(EventArgs e, object eventKey)
		{
			// The cast gives null when no handler is registered for the key, and then nothing is
			// raised.
			EventHandler handler = Events[eventKey] as EventHandler;
			if (handler != null)
			{
				handler(this, e);
			}
		}
		protected void RaiseMouseEvent(MouseEventArgs e, object eventKey)
		{
			MouseEventHandler handler = Events[eventKey] as MouseEventHandler;
			if (handler != null)
			{
				handler(this, e);
			}
		}
		#endregion

		#region Public Methods and Properties
		public string GetYAxisLabelToolTipString(int x, int y)
		{
			return DigitalInnerAxisElement.GetYAxisLabelToolTipString(x, y);
		}

		public int MaximumWidth 
		{ 
			get {return _maximumWidth;}
			set
			{
				if (_maximumWidth != value)
				{
					_maximumWidth = value;
					// A width change affects layout, so layout is updated before PropertyChanged
					// is raised.
					OnLayoutChanged();
					OnPropertyChanged (PropertyMaximumWidth);
				}
			}
		}

		public Color GroupLineColor
		{
			get {return _groupLineColor;}
			set
			{
				if (_groupLineColor != value)
				{
					_groupLineColor = value;
					// Group colors only signal an appearance change and raise no PropertyChanged,
					// unlike the other setters.
					OnAppearanceChanged();
				}
			}
		}
		public Color GroupNodeColor 
		{
			get {return _groupNodeColor;}
			set
			{
				if (_groupNodeColor != value)
				{
					_groupNodeColor = value;
					OnAppearanceChanged();
				}
			}
		}

		public Font LabelFont
		{
			get 
			{
				// While no font is set, the parent control's font is returned, so the axis follows
				// it.
				if (_labelFont == DefaultLabelFont)
				{
					return InnerAxisLeft.Parent.Font;
				}

				return _labelFont;
			}
			set
			{
				if (_labelFont != value)
				{
					_labelFont = value;
					OnLayoutChanged();
					OnPropertyChanged (PropertyLabelFont);
				}
			}
		}

		public Color MajorGridColor 
		{
			get {return _majorGridColor;}
			set
			{
				if (_majorGridColor != value)
				{
					_majorGridColor = value;
					OnGridsAppearanceChanged();
					OnPropertyChanged (PropertyMajorGridColor);
				}
			}
		}

		public bool MajorGridVisible 
		{
			get {return _majorGridVisible;}
			set
			{
				if (_majorGridVisible != value)
				{
					_majorGridVisible = value;
					OnGridsAppearanceChanged();
					OnPropertyChanged (PropertyMajorGridVisible);
				}
			}
		}

		public Color MinorGridColor
		{
			get {return _minorGridColor;}
			set
			{
				if (_minorGridColor != value)
				{
					_minorGridColor = value;
					OnGridsAppearanceChanged();
					OnPropertyChanged (PropertyMinorGridColor);
				}
			}
		}

		public bool MinorGridVisible 
		{
			get {return _minorGridVisible;}
			set
			{
				if (_minorGridVisible != value)
				{
					_minorGridVisible = value;
					OnGridsAppearanceChanged();
					OnPropertyChanged (PropertyMinorGridVisible);
				}
			}
		}

		public bool HitTreeBox(int x, int y)
		{
			bool retVal = false;

			// find out which waveform it hits, if any, then toggle the tree box
			IDigitalBusService digitalBusService = InnerAxisLeft.GetService(typeof (IDigitalBusService)) as IDigitalBusService;
			// Checks each data bus in order and toggles only the first waveform whose tree box
			// holds the point; it returns false when no box does, for example on a click between
			// boxes.
			int waveformCount = digitalBusService.GetNumberDataBuses();

			for (int i = 0; i < waveformCount; i++)
			{
				DigitalWaveformPlotElement waveform = digitalBusService.WaveformPlots[i] as DigitalWaveformPlotElement;
				if (waveform.TreeBoxBounds.Contains(x, y))
				{
					// Flips the current collapse state and records the change as a mouse action.
					waveform.CollapseDigitalSignals(!waveform.CollapseSignals, Action.ByMouse);
					retVal = true;
					break;
				}
			}

			return retVal;
		}

		public void UpdateTreeBoxBounds()
		{
			DigitalInnerAxisElement.UpdateTreeBoxBounds();
		}

		protected override YInnerAxisElement CreateYInnerAxisElement(object obj, YAxisPosition position, bool isAxisElementEventListener)
		{
			return new DigitalYInnerAxisElement(obj, this, position, isAxisElementEventListener);
        }

		protected override void OnDivisionsChanged(object sender, ControlElementEventArgs e)
		{
			//get rid of auto update/markable
		}

        protected override ControlElement CreateClone()
        {
            return null;
        }

        public override Rectangle GetBounds(Graphics g, Rectangle plotArea, 
			YAxisPosition plotAreaSide)
		{
            YInnerAxisElement YInnerAxislement = GetCorrectInnerAxisElement(plotAreaSide);

            // The width comes from the inner axis's preferred size.
            Size preferredSize = YInnerAxislement.GetPreferredSize(new LayoutArgs(g, plotArea));

            // The bounds sit flush against the left edge of the plot area at the same height. A
            // plot area starting at x=80 with a preferred width of 50 gets bounds from x=30 to
            // x=80.
            Rectangle bounds = Rectangle.FromLTRB(
                plotArea.Left - preferredSize.Width,
                plotArea.Top,
                plotArea.Left,
                plotArea.Bottom);
            return bounds;

        }
        public override void Draw(ComponentDrawArgsInternal args, 
            YAxisPosition align)
        {
            // Drawing is clipped to args.Bounds while the using block runs.
            using (GraphicsScope.CreateClipScope(
                args.Graphics, args.Bounds))
            {

                DigitalYInnerAxisElement innerAxis = GetCorrectInnerAxisElement(align) as DigitalYInnerAxisElement;
                innerAxis.DrawDigitalYAxis(args);

            }
        }
		#endregion

		#region Internal Properties

		public override bool ShouldSerializeValue(object propertyKey)
		{
			if (propertyKey == PropertyLabelFont)
			{
				// Compares the field and not LabelFont, because the getter never returns the null
				// default.
				return _labelFont != DefaultLabelFont;
			}
			else if (propertyKey == PropertyMajorGridColor)
			{
				return MajorGridColor != DefaultMajorGridColor;
			}
			else if (propertyKey == PropertyMajorGridVisible)
			{
				return MajorGridVisible != DefaultMajorGridVisible;
			}
			else if (propertyKey == PropertyMinorGridColor)
			{
				return MinorGridColor != DefaultMinorGridColor;
			}
			else if (propertyKey == PropertyMinorGridVisible)
			{
				return MinorGridVisible != DefaultMinorGridVisible;
			}
			else if (propertyKey == PropertyMaximumWidth)
			{
				return MaximumWidth != DefaultMaximumWidth;
			}
			return base.ShouldSerializeValue (propertyKey);
		}

		public override void ResetValue(object propertyKey)
		{
			if (propertyKey == PropertyLabelFont)
			{
				// Setting null makes the axis follow the parent's font again.
				LabelFont = DefaultLabelFont;
			}
			else if (propertyKey == PropertyMajorGridColor)
			{
				MajorGridColor = DefaultMajorGridColor;
			}
			else if (propertyKey == PropertyMajorGridVisible)
			{
				MajorGridVisible = DefaultMajorGridVisible;
			}
			else if (propertyKey == PropertyMinorGridColor)
			{
				MinorGridColor = DefaultMinorGridColor;
			}
			else if (propertyKey == PropertyMinorGridVisible)
			{
				MinorGridVisible = DefaultMinorGridVisible;
			}
			else if (propertyKey == PropertyMaximumWidth)
			{
				MaximumWidth = DefaultMaximumWidth;
			}
			else
			{
				base.ResetValue (propertyKey);
			}
		}
		#endregion
	}
}
