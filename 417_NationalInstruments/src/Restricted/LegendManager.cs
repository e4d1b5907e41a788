using System;
using System.ComponentModel;
using System.Drawing;
using NationalInstruments.UI;
using NationalInstruments.UI.Internal;

namespace NationalInstruments.Restricted
{
	/// <summary>
	/// The manager of a legend control (written new: declared nowhere in the tree): its element lays out the legend
	/// items; the manager holds the legend's scroll settings, finds the item at a point and relays the items' changes
	/// and draw events.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class LegendManager : ControlBaseManager
	{
		public static readonly PropertyKey PropertyItemSize = LegendElement.PropertyItemSize;
		public static readonly PropertyKey PropertyItemLayoutMode = LegendElement.PropertyItemLayoutMode;
		public static readonly PropertyKey PropertyVerticalScrollMode = new PropertyKey("VerticalScrollMode");
		public static readonly PropertyKey PropertyHorizontalScrollMode = new PropertyKey("HorizontalScrollMode");
		public static readonly PropertyKey PropertyScrollBarStyle = new PropertyKey("ScrollBarStyle");
		public static readonly PropertyKey PropertyScrollBarBackColor = new PropertyKey("ScrollBarBackColor");
		public static readonly PropertyKey PropertyScrollBarForeColor = new PropertyKey("ScrollBarForeColor");

		public static readonly object EventBeforeDrawItem = new object();
		public static readonly object EventAfterDrawItem = new object();
		public static readonly object EventItemsChanged = new object();

		public static readonly Size DefaultLegendSize = new Size(120, 144);

		private static readonly ScrollBarStyle DefaultScrollBarStyle = ScrollBarStyle.OperatingSystem;
		private ScrollMode verticalScrollMode = ScrollMode.Auto;
		private ScrollMode horizontalScrollMode = ScrollMode.Auto;
		private ScrollBarStyle scrollBarStyle = DefaultScrollBarStyle;
		private Color scrollBarBackColor = Color.Empty;
		private Color scrollBarForeColor = Color.Empty;

		public LegendManager(ControlBroker broker)
			: base(broker)
		{
			Items.CollectionChanged += new CollectionChangeEventHandler(OnItemsChanged);
		}

		protected override object CreateElement()
		{
			return new LegendElement();
		}

		private LegendElement LegendElement
		{
			get { return (LegendElement)Element; }
		}

		/// <summary>
		/// The scroll positions the Web Forms legend keeps across requests. The legend lays out all its items and draws
		/// no scroll bars: a data range is the extent of the laid-out items in its direction, a view range the part of
		/// it last set (the whole extent until one is set).
		/// </summary>
		private Range horizontalScrollBarViewRange;
		private Range verticalScrollBarViewRange;

		public Range HorizontalScrollBarDataRange
		{
			get { return new Range(0, LegendElement.TotalItemWidth); }
		}

		public Range HorizontalScrollBarViewRange
		{
			get { return horizontalScrollBarViewRange ?? HorizontalScrollBarDataRange; }
		}

		public Range VerticalScrollBarDataRange
		{
			get { return new Range(0, LegendElement.TotalItemHeight); }
		}

		public Range VerticalScrollBarViewRange
		{
			get { return verticalScrollBarViewRange ?? VerticalScrollBarDataRange; }
		}

		/// <summary>Restores the view range when the items still span the data range it was saved with.</summary>
		public void SetHorizontalScrollBarDataAndViewRange(Range dataRange, Range viewRange)
		{
			if (dataRange == HorizontalScrollBarDataRange)
			{
				horizontalScrollBarViewRange = viewRange;
			}
		}

		public void SetVerticalScrollBarDataAndViewRange(Range dataRange, Range viewRange)
		{
			if (dataRange == VerticalScrollBarDataRange)
			{
				verticalScrollBarViewRange = viewRange;
			}
		}

		/// <summary>A click of the client on the legend: the legend's items have no click action, so nothing changes.</summary>
		public void PerformClick(int x, int y)
		{
		}

		/// <summary>The legend item elements, in layout order.</summary>
		public ControlElementCollection Items
		{
			get { return LegendElement.Items; }
		}

		public Size ItemSize
		{
			get { return LegendElement.ItemSize; }
			set { LegendElement.ItemSize = value; }
		}

		public LegendItemLayoutMode ItemLayoutMode
		{
			get { return LegendElement.ItemLayoutMode; }
			set { LegendElement.ItemLayoutMode = value; }
		}

		public ScrollMode VerticalScrollMode
		{
			get { return verticalScrollMode; }
			set
			{
				if (verticalScrollMode != value)
				{
					verticalScrollMode = value;
					OnPropertyChanged(PropertyVerticalScrollMode);
				}
			}
		}

		public ScrollMode HorizontalScrollMode
		{
			get { return horizontalScrollMode; }
			set
			{
				if (horizontalScrollMode != value)
				{
					horizontalScrollMode = value;
					OnPropertyChanged(PropertyHorizontalScrollMode);
				}
			}
		}

		public ScrollBarStyle ScrollBarStyle
		{
			get { return scrollBarStyle; }
			set
			{
				if (value == null)
				{
					throw ExceptionBuilderBase.ArgumentNull("value");
				}
				if (scrollBarStyle != value)
				{
					scrollBarStyle = value;
					OnPropertyChanged(PropertyScrollBarStyle);
				}
			}
		}

		public Color ScrollBarBackColor
		{
			get { return scrollBarBackColor; }
			set
			{
				if (scrollBarBackColor != value)
				{
					scrollBarBackColor = value;
					OnPropertyChanged(PropertyScrollBarBackColor);
				}
			}
		}

		public Color ScrollBarForeColor
		{
			get { return scrollBarForeColor; }
			set
			{
				if (scrollBarForeColor != value)
				{
					scrollBarForeColor = value;
					OnPropertyChanged(PropertyScrollBarForeColor);
				}
			}
		}

		public event ControlElementDrawEventHandler BeforeDrawItem
		{
			add { AddEventHandler(EventBeforeDrawItem, value); }
			remove { RemoveEventHandler(EventBeforeDrawItem, value); }
		}

		public event ControlElementDrawEventHandler AfterDrawItem
		{
			add { AddEventHandler(EventAfterDrawItem, value); }
			remove { RemoveEventHandler(EventAfterDrawItem, value); }
		}

		public event CollectionChangeEventHandler ItemsChanged
		{
			add { AddEventHandler(EventItemsChanged, value); }
			remove { RemoveEventHandler(EventItemsChanged, value); }
		}

		private void OnItemsChanged(object sender, CollectionChangeEventArgs e)
		{
			ControlElement item = e.Element as ControlElement;
			if (item != null)
			{
				if (e.Action == CollectionChangeAction.Add)
				{
					item.BeforeDraw += new ControlElementDrawEventHandler(OnBeforeDrawItem);
					item.AfterDraw += new ControlElementDrawEventHandler(OnAfterDrawItem);
				}
				else if (e.Action == CollectionChangeAction.Remove)
				{
					item.BeforeDraw -= new ControlElementDrawEventHandler(OnBeforeDrawItem);
					item.AfterDraw -= new ControlElementDrawEventHandler(OnAfterDrawItem);
				}
			}
			RelayEvent(EventItemsChanged, this, e);
		}

		private void OnBeforeDrawItem(object sender, ControlElementDrawEventArgs e)
		{
			RaiseControlElementDrawEvent(sender, e, EventBeforeDrawItem);
		}

		private void OnAfterDrawItem(object sender, ControlElementDrawEventArgs e)
		{
			RaiseControlElementDrawEvent(sender, e, EventAfterDrawItem);
		}

		/// <summary>The legend item element at the point, or ControlElement.Empty.</summary>
		public ControlElement GetItemAt(int x, int y)
		{
			return (ControlElement)LegendElement.GetItemAt(x, y) ?? ControlElement.Empty;
		}

		/// <summary>The part of the legend at the point: an item's symbol or its label, else none.</summary>
		public LegendHitTestInfo HitTest(int x, int y)
		{
			LegendItemElement item = LegendElement.GetItemAt(x, y);
			if (item == null)
			{
				return LegendHitTestInfo.None;
			}
			return item.GetItemBounds().Contains(x, y) ? LegendHitTestInfo.LegendItemSymbol : LegendHitTestInfo.LegendItemLabel;
		}

		/// <summary>The size the legend needs to show all its items within the proposed size (0: unconstrained).</summary>
		public Size GetPreferredSize(Size proposedSize)
		{
			using (Graphics graphics = ControlBroker.CreateGraphics())
			{
				return LegendElement.GetPreferredSize(new LayoutArgs(graphics, new Rectangle(Point.Empty, proposedSize)));
			}
		}

		public override bool ShouldSerializeValue(object propertyKey)
		{
			if (propertyKey == PropertyVerticalScrollMode)
			{
				return verticalScrollMode != ScrollMode.Auto;
			}
			if (propertyKey == PropertyHorizontalScrollMode)
			{
				return horizontalScrollMode != ScrollMode.Auto;
			}
			if (propertyKey == PropertyScrollBarStyle)
			{
				return scrollBarStyle != DefaultScrollBarStyle;
			}
			if (propertyKey == PropertyScrollBarBackColor)
			{
				return scrollBarBackColor != Color.Empty;
			}
			if (propertyKey == PropertyScrollBarForeColor)
			{
				return scrollBarForeColor != Color.Empty;
			}
			if (propertyKey == PropertyItemSize || propertyKey == PropertyItemLayoutMode)
			{
				return LegendElement.ShouldSerializeValue(propertyKey);
			}
			return base.ShouldSerializeValue(propertyKey);
		}

		public override void ResetValue(object propertyKey)
		{
			if (propertyKey == PropertyVerticalScrollMode)
			{
				VerticalScrollMode = ScrollMode.Auto;
			}
			else if (propertyKey == PropertyHorizontalScrollMode)
			{
				HorizontalScrollMode = ScrollMode.Auto;
			}
			else if (propertyKey == PropertyScrollBarStyle)
			{
				ScrollBarStyle = DefaultScrollBarStyle;
			}
			else if (propertyKey == PropertyScrollBarBackColor)
			{
				ScrollBarBackColor = Color.Empty;
			}
			else if (propertyKey == PropertyScrollBarForeColor)
			{
				ScrollBarForeColor = Color.Empty;
			}
			else if (propertyKey == PropertyItemSize || propertyKey == PropertyItemLayoutMode)
			{
				LegendElement.ResetValue(propertyKey);
			}
			else
			{
				base.ResetValue(propertyKey);
			}
		}
	}
}
