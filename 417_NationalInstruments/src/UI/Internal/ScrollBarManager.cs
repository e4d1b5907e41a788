/*
 * Abstract base that owns one scroll bar element, supplied by the subclass through
 * CreateScrollBarElement. It keeps a data range, a view range and a domain from data values to the
 * element's own range. UpdateScrollBar runs after each change to the ranges or the scroll mode.
 * When the data range is wider than the view, it shows or enables the bar and maps the view onto
 * the bar's value; otherwise it hides or disables the bar according to ScrollMode. Element value
 * changes are re-raised as ValueChanged, and PerformClick turns a click point into a page or
 * button step.
 */
namespace NationalInstruments.UI.Internal
{
	using System;
	using System.Windows.Forms;
	using System.Drawing;
	using NationalInstruments.Restricted;
	using Action = NationalInstruments.UI.Action;
	
	/// <summary>
	/// Summary description for ScrollBarManager.
	/// </summary>
	internal abstract class ScrollBarManager:ControlElement
	{
		/// <summary>
		/// Base default, which HorizontalScrollBarManager replaces with Auto by overriding
		/// DefaultScrollValue.
		/// </summary>
		private const ScrollMode DefaultScrollModeValue=ScrollMode.Visible;
		private ScrollMode inputScrollMode;
		ScrollBarElement scrollBarElement;
		private InteractionProvider interactionProvider;

		private Range dataRange;
		/// <summary>
		/// Rebuilt whenever the data range changes, so it always spans dataRange's minimum to
		/// maximum.
		/// </summary>
		private Domain dataToScrollDomain;
		private Range viewRange;
		
		public static readonly object EventValueChanged = new object();

		public static readonly Restricted.PropertyKey PropertyScrollMode = 
			new Restricted.PropertyKey("ScrollMode");
		public static readonly Restricted.PropertyKey PropertyScrollBarStyle = 
			new Restricted.PropertyKey("ScrollBarStyle");


		protected abstract ScrollBarElement CreateScrollBarElement() ;
		protected ScrollBarManager(Range dataRange)
		{
			using(GenericScope.CreateEventLockScope(Events))
			{
				// DefaultScrollValue is virtual and read here, before any subclass constructor
				// body has run.
				inputScrollMode=DefaultScrollValue;
				this.DrawPhases = NationalInstruments.UI.Internal.DrawPhases.Children;
				this.dataRange = dataRange;
				// The view starts equal to the data range, so the first UpdateScrollBar sees equal
				// intervals and takes the no-scroll branch.
				this.viewRange = dataRange;
				
				dataToScrollDomain =new LinearDomain(dataRange.Minimum,dataRange.Maximum);
				// CreateScrollBarElement is abstract and also runs before the subclass constructor
				// body.
				scrollBarElement = CreateScrollBarElement();
				Children.Add(scrollBarElement);
				interactionProvider = new InteractionProvider(this);
				// The element is registered with the provider here; the provider is enabled later,
				// in OnManagerChanged.
				interactionProvider.Register(scrollBarElement);
				
				scrollBarElement.ValueChanged += new ScrollBarValueChangedEventHandler(OnBarValueChanged);
				UpdateScrollBar();
			}
		}

		protected  ScrollBarElement ScrollBarElement
		{
			get {return scrollBarElement;}
		}

		public Range DataRange
		{
			get{return dataRange;}
			set 
			{
                SetDataDomainRangeValue(value);
				UpdateScrollBar();
			}
		}
        private void SetDataDomainRangeValue(Range range)
        {
            dataRange = range;
            dataToScrollDomain = 
                new LinearDomain(range.Minimum, range.Maximum);
        }
		public Range ViewRange
		{
			get{return viewRange;}
			set 
			{
				viewRange =value;
				UpdateScrollBar();
			}
		}

		/// <summary>
		/// Sets both ranges before a single update, so the bar is never refreshed with a new data
		/// range against an old view.
		/// </summary>
		public void SetDataAndViewRange(Range dataRange, Range viewRange)
		{
            SetDataDomainRangeValue(dataRange);
			this.viewRange = viewRange;

			UpdateScrollBar();
		}

		public ScrollBarStyle ScrollBarStyle
		{
			get{return scrollBarElement.Style;}
			set{scrollBarElement.Style = value;}
		}

		public ScrollMode ScrollMode
		{
			get{return inputScrollMode;}
			set
			{
				if (inputScrollMode != value)
				{
					inputScrollMode = value;
					UpdateScrollBar();
				}
			}
		}


		public void SmallIncrement(Action action)
		{
			scrollBarElement.IncrementValueByDeltaFactor(action);
		}

		public void SmallDecrement(Action action)
		{
			scrollBarElement.DecrementValueByDeltaFactor(action);

		}

		public bool PerformClick(int x, int y)
		{
			bool didClick = false;

			if(this.ScrollBarElement.Enabled)
			{
				// Regions are tested in order: the track right of the thumb, the track left of it,
				// then the two buttons. Track clicks step by the page delta and button clicks by
				// the delta factor. Returns false when the element is disabled or no region
				// contains the point.
				if(scrollBarElement.TrackIncrementBounds.Contains(x,y))
				{
					scrollBarElement.IncrementValueByDelta(Action.ByMouse);
					didClick = true;
				}
				else if(scrollBarElement.TrackDecrementBounds.Contains(x,y))
				{
					scrollBarElement.DecrementValueByDelta(Action.ByMouse);
					didClick = true;
				}
				else if(scrollBarElement.IncrementButtonBounds.Contains(x,y))
				{
					scrollBarElement.IncrementValueByDeltaFactor(Action.ByMouse);
					didClick = true;
				}
				else if(scrollBarElement.DecrementButtonBounds.Contains(x,y))
				{
					scrollBarElement.DecrementValueByDeltaFactor(Action.ByMouse);
					didClick = true;
				}
			}
			return didClick ;
		}

		public virtual bool InDataRange(Range range)
		{
			return DataRange.Contains(range);
		}

  
		protected void SetScrollVisibility(bool enabled)
		{
			// The argument tells whether scrolling is needed. Auto keeps the bar enabled and shows
			// it only when needed, Visible always shows it and enables it only when needed, and
			// Hidden always hides and disables it.
			switch (this.ScrollMode)
			{
				case ScrollMode.Auto:
					this.ScrollBarElement.Enabled = true;
					this.ScrollBarElement.Visible = enabled;
					break;

				case ScrollMode.Visible:
					this.ScrollBarElement.Enabled = enabled;
					this.ScrollBarElement.Visible = true;
					break;

				case ScrollMode.Hidden:
					this.ScrollBarElement.Visible = false;
					this.ScrollBarElement.Enabled = false;
					break;
			}
		}

		protected virtual LinearDomain CreateScrollDomain()
		{
			return new LinearDomain(scrollBarElement.Range.Minimum, scrollBarElement.Range.Maximum);
		}

		protected override void OnManagerChanged(EventArgs e)
		{
			base.OnManagerChanged (e);
			interactionProvider.Enabled=true;
		}

		protected override ControlElement CreateClone()
		{
			// not supported
			return null;
		}


		protected virtual void UpdateScrollBar()
		{
			// Example: data 0 to 1000, view 200 to 300 and an element range of 0 to 100 give a
			// value of 20 to 30. A data interval equal to or smaller than the view's takes the
			// else branch.
			if (dataRange.Interval > ViewRange.Interval)
			{
				SetScrollVisibility(true);
				Domain scrollDomain = CreateScrollDomain();
				double min = dataToScrollDomain.Map(ViewRange.Minimum, scrollDomain);
				double max =  dataToScrollDomain.Map(ViewRange.Maximum, scrollDomain);
				// Equal ends would give a zero-width value, so in that case the element keeps its
				// previous value.
				if (min != max)
				{
					this.ScrollBarElement.Value = new Range(min, max);
				}
			}
			else
			{
				SetScrollVisibility(false);
			}
		}



		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				lock (this)
				{
					scrollBarElement.ValueChanged -= new ScrollBarValueChangedEventHandler(OnBarValueChanged);
				}
			}
			base.Dispose(disposing);
		}
  
		protected virtual ScrollMode DefaultScrollValue
		{
			get{return DefaultScrollModeValue;}
		}

		public override bool ShouldSerializeValue(object propertyKey)
		{
			if (propertyKey == PropertyScrollMode)
				return (this.ScrollMode != DefaultScrollValue);
			// Whether the style is serialized is decided by the element's own Style property,
			// which is not stored here.
			if (propertyKey == PropertyScrollBarStyle)
				return scrollBarElement.ShouldSerializeValue(ScrollBarElement.PropertyStyle);
			return base.ShouldSerializeValue(propertyKey);
		}
  
		public override void ResetValue(object propertyKey)
		{
			if (propertyKey == PropertyScrollMode)
			{
				this.ScrollMode = DefaultScrollValue;
				return;
			}
			if (propertyKey == PropertyScrollBarStyle)
			{
				scrollBarElement.ResetValue(ScrollBarElement.PropertyStyle);
				return;
			}
			base.ResetValue(propertyKey);
		}
		public event ScrollBarValueChangedEventHandler ValueChanged
		{
			add {AddEventHandler(EventValueChanged, value);}
			remove{RemoveEventHandler(EventValueChanged, value);}
		} 

		protected virtual void OnValueChanged(ScrollBarValueChangedEventArgs e)
		{
			ScrollBarValueChangedEventHandler eh = Events[EventValueChanged] as ScrollBarValueChangedEventHandler;
			if (eh != null)
				eh(this,e);
		}

		private void OnBarValueChanged(object sender, ScrollBarValueChangedEventArgs e)
		{
			// Re-raised with this manager as the sender instead of the element.
			OnValueChanged(e);
		}
		internal override Size CalculatePreferredSize(LayoutArgs 
			layoutArgs)
		{
			// The manager takes the element's preferred size. For a horizontal bar, that is the
			// client width (at least two arrow widths) by the system bar height.
			return this.ScrollBarElement.CalculatePreferredSize(layoutArgs);
		}
	}//ScrollBarManager class ends
}//namespace Internal ends
