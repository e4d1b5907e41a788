/*
 * Lays out legend items, the element's children, in wrapping rows (LeftToRight) or columns
 * (TopToBottom) separated by 3 pixels. Layout collects the visible items of the current row or
 * column in a pending table. When the run wraps or the children end, it gives every item in the
 * run the run's largest width and height, and hidden items get empty bounds. The layout methods
 * then record the extent along the wrapping direction in TotalItemWidth or TotalItemHeight.
 * CalculatePreferredSize estimates the overall size with a similar flow, and GetItemAt hit-tests
 * the bounds Layout assigned.
 */
using System;
using System.Collections;
using System.Drawing;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal
{
	internal class LegendElement : ControlElement
	{
		private Size itemSize;
		public static readonly Size DefaultItemSize = new Size(32, 24);
		public static readonly LegendItemLayoutMode DefaultItemLayoutMode = LegendItemLayoutMode.TopToBottom;
		private LegendItemLayoutMode itemLayoutMode;
		public static readonly PropertyKey PropertyItemSize = new PropertyKey("ItemSize");
		public static readonly PropertyKey PropertyItemLayoutMode = new PropertyKey("ItemLayoutMode");
		/// <summary>
		/// The layout and sizing code write this gap as the literal 3.
		/// </summary>
		private const int ItemSpacing = 3;
		private int totalItemWidth;
		private int totalItemHeight;
		public int TotalItemWidth
		{
			get
			{
				return totalItemWidth;
			}
		}
		public int TotalItemHeight
		{
			get
			{
				return totalItemHeight;
			}
		}
		public LegendItemLayoutMode ItemLayoutMode
		{
			get
			{
				return itemLayoutMode;
			}
			set
			{
				if (itemLayoutMode != value)
				{
					itemLayoutMode = value;
					OnLayoutChanged();
				}
			}
		}
		public ControlElementCollection Items
		{
			get
			{
				return base.Children;
			}
		}
		public Size ItemSize
		{
			get
			{
				return itemSize;
			}
			set
			{
				if (itemSize != value)
				{
					itemSize = value;
					OnLayoutChanged();
				}
			}
		}
		public LegendElement()
		{
			itemSize = DefaultItemSize;
			itemLayoutMode = DefaultItemLayoutMode;
			totalItemWidth = 0;
			totalItemHeight = 0;
			base.DrawPhases = DrawPhases.Children;
		}
		protected override ControlElementCollection CreateChildrenCollection()
		{
			return new ControlSubObjectCollection();
		}
		public LegendItemElement GetItemAt(int x, int y)
		{
			LegendItemElement result = null;
			// Returns the first item in collection order whose bounds contain the point, or null;
			// hidden items have empty bounds, which contain no point.
			foreach (LegendItemElement item in Items)
			{
				if (item.Bounds.Contains(x, y))
				{
					result = item;
					break;
				}
			}
			return result;
		}
		public LegendItemElement GetItemAt(Point pt)
		{
			return GetItemAt(pt.X, pt.Y);
		}
		internal override void Layout(LayoutArgs layoutArgs)
		{
			base.Layout(layoutArgs);
			// Any other mode leaves the children's bounds as they were after the base layout.
			switch (ItemLayoutMode)
			{
			case LegendItemLayoutMode.LeftToRight:
				LayoutLeftToRight(layoutArgs);
				break;
			case LegendItemLayoutMode.TopToBottom:
				LayoutTopToBottom(layoutArgs);
				break;
			}
		}
		private void LayoutLeftToRight(LayoutArgs layoutArgs)
		{
			Rectangle clientRectangle = layoutArgs.ClientRectangle;
			// Maps each item of the current row to its location; Hashtable order is arbitrary,
			// which is harmless because each item gets its own stored point.
			Hashtable pending = new Hashtable();
			int x = clientRectangle.X;
			int y = clientRectangle.Y;
			int right = clientRectangle.X + clientRectangle.Width;
			int maxWidth = 0;
			int maxHeight = 0;
			for (int i = 0; i < base.Children.Count; i++)
			{
				LegendItemElement legendItemElement = base.Children[i] as LegendItemElement;
				if (legendItemElement.Visible)
				{
					Size preferredSize = legendItemElement.GetPreferredSize(layoutArgs);
					// Wraps before placing an item that would cross the right edge, but only when
					// the row already holds an item, so an item wider than the client still gets a
					// row of its own. Example with client X 0, width 100 and items 40 by 20: the
					// first goes at 0, the second at 43, and the third would end at 126, so the
					// row is closed and the third goes at (0, 23).
					if (x + preferredSize.Width > right && pending.Count > 0)
					{
						foreach (LegendItemElement placed in pending.Keys)
						{
							Point location = (Point)pending[placed];
							placed.Bounds = new Rectangle(location, new Size(maxWidth, maxHeight));
						}
						pending.Clear();
						x = clientRectangle.X;
						y += maxHeight + 3;
						maxWidth = (maxHeight = 0);
					}
					maxWidth = Math.Max(maxWidth, preferredSize.Width);
					maxHeight = Math.Max(maxHeight, preferredSize.Height);
					pending.Add(legendItemElement, new Point(x, y));
					x += preferredSize.Width + 3;
					// A row is also closed right after an item whose width plus spacing passes the
					// right edge, so the next item starts a new row.
					if (x > right)
					{
						foreach (LegendItemElement placed in pending.Keys)
						{
							Point location = (Point)pending[placed];
							placed.Bounds = new Rectangle(location, new Size(maxWidth, maxHeight));
						}
						pending.Clear();
						x = clientRectangle.X;
						y += maxHeight + 3;
						maxWidth = (maxHeight = 0);
					}
				}
				else
				{
					legendItemElement.Bounds = Rectangle.Empty;
				}
			}
			foreach (LegendItemElement placed in pending.Keys)
			{
				Point location = (Point)pending[placed];
				placed.Bounds = new Rectangle(location, new Size(maxWidth, maxHeight));
			}
			pending.Clear();
			totalItemWidth = 0;
			// Measured from the element's Bounds.Y rather than the client rectangle; in the
			// example above this is 23 + 20 - Bounds.Y, and the width is reported as 0 in this
			// mode.
			totalItemHeight = y + maxHeight - Bounds.Y;
		}
		private void LayoutTopToBottom(LayoutArgs layoutArgs)
		{
			Rectangle clientRectangle = layoutArgs.ClientRectangle;
			Hashtable pending = new Hashtable();
			int x = clientRectangle.X;
			int y = clientRectangle.Y;
			int bottom = clientRectangle.Y + clientRectangle.Height;
			int maxWidth = 0;
			int maxHeight = 0;
			for (int i = 0; i < base.Children.Count; i++)
			{
				LegendItemElement legendItemElement = base.Children[i] as LegendItemElement;
				if (legendItemElement.Visible)
				{
					Size preferredSize = legendItemElement.GetPreferredSize(layoutArgs);
					// Same wrapping as LayoutLeftToRight with the axes swapped: a column closes
					// when the next item would cross the bottom, and x moves right by the column's
					// widest item plus 3.
					if (y + preferredSize.Height > bottom && pending.Count > 0)
					{
						foreach (LegendItemElement placed in pending.Keys)
						{
							Point location = (Point)pending[placed];
							placed.Bounds = new Rectangle(location, new Size(maxWidth, maxHeight));
						}
						pending.Clear();
						y = clientRectangle.Y;
						x += maxWidth + 3;
						maxWidth = (maxHeight = 0);
					}
					maxWidth = Math.Max(maxWidth, preferredSize.Width);
					maxHeight = Math.Max(maxHeight, preferredSize.Height);
					pending.Add(legendItemElement, new Point(x, y));
					y += preferredSize.Height + 3;
					if (y > bottom)
					{
						foreach (LegendItemElement placed in pending.Keys)
						{
							Point location = (Point)pending[placed];
							placed.Bounds = new Rectangle(location, new Size(maxWidth, maxHeight));
						}
						pending.Clear();
						y = clientRectangle.Y;
						x += maxWidth + 3;
						maxWidth = (maxHeight = 0);
					}
				}
				else
				{
					legendItemElement.Bounds = Rectangle.Empty;
				}
			}
			foreach (LegendItemElement placed in pending.Keys)
			{
				Point location = (Point)pending[placed];
				placed.Bounds = new Rectangle(location, new Size(maxWidth, maxHeight));
			}
			pending.Clear();
			// Measured from the element's Bounds.X; the height is reported as 0 in this mode.
			totalItemWidth = x + maxWidth - Bounds.X;
			totalItemHeight = 0;
		}
		public override bool ShouldSerializeValue(object propertyKey)
		{
			if (propertyKey == PropertyItemSize)
			{
				return ItemSize != DefaultItemSize;
			}
			if (propertyKey == PropertyItemLayoutMode)
			{
				return ItemLayoutMode != DefaultItemLayoutMode;
			}
			return base.ShouldSerializeValue(propertyKey);
		}
		public override void ResetValue(object propertyKey)
		{
			if (propertyKey == PropertyItemSize)
			{
				ItemSize = DefaultItemSize;
			}
			else if (propertyKey == PropertyItemLayoutMode)
			{
				ItemLayoutMode = DefaultItemLayoutMode;
			}
			else
			{
				base.ResetValue(propertyKey);
			}
		}
		protected override ControlElement CreateClone()
		{
			return new LegendElement();
		}
		internal override Size CalculatePreferredSize(LayoutArgs layoutArgs)
		{
			Rectangle clientRectangle = layoutArgs.ClientRectangle;
			int availableWidth;
			// A zero client width or height counts as unbounded, so sizing flows without wrapping
			// in that direction.
			if (clientRectangle.Width != 0)
			{
				clientRectangle = layoutArgs.ClientRectangle;
				availableWidth = clientRectangle.Width;
			}
			else
			{
				availableWidth = int.MaxValue;
			}
			int maxWidth = availableWidth;
			clientRectangle = layoutArgs.ClientRectangle;
			int availableHeight;
			if (clientRectangle.Height != 0)
			{
				clientRectangle = layoutArgs.ClientRectangle;
				availableHeight = clientRectangle.Height;
			}
			else
			{
				availableHeight = int.MaxValue;
			}
			int maxHeight = availableHeight;
			int currentHeight = 0;
			int currentWidth = 0;
			int totalHeight = 0;
			int totalWidth = 0;
			foreach (LegendItemElement item in Items)
			{
				Size preferredSize = item.GetPreferredSize(layoutArgs);
				// Items are skipped only by an empty preferred size, not by their Visible flag.
				if (!(preferredSize != Size.Empty))
				{
					continue;
				}
				switch (ItemLayoutMode)
				{
				case LegendItemLayoutMode.LeftToRight:
					// Unlike Layout, each item adds its size plus 3 here, and a wrapped row sets
					// the total width to the whole available width. Example with 100 available and
					// items 40 by 20: the row reaches 43 then 86 wide, the third item wraps, and
					// the result is a total height of 23 + 23 = 46 and a size of (100, 46).
					if (currentWidth + preferredSize.Width > maxWidth)
					{
						totalHeight += currentHeight;
						totalWidth = maxWidth;
						currentHeight = (currentWidth = 0);
					}
					currentWidth += preferredSize.Width + 3;
					currentHeight = Math.Max(currentHeight, preferredSize.Height + 3);
					break;
				case LegendItemLayoutMode.TopToBottom:
					if (currentHeight + preferredSize.Height > maxHeight)
					{
						totalWidth += currentWidth;
						totalHeight = maxHeight;
						currentHeight = (currentWidth = 0);
					}
					currentHeight += preferredSize.Height + 3;
					currentWidth = Math.Max(currentWidth, preferredSize.Width + 3);
					break;
				}
			}
			switch (ItemLayoutMode)
			{
			case LegendItemLayoutMode.LeftToRight:
				totalHeight += currentHeight;
				totalWidth = Math.Max(totalWidth, currentWidth);
				break;
			case LegendItemLayoutMode.TopToBottom:
				totalWidth += currentWidth;
				totalHeight = Math.Max(totalHeight, currentHeight);
				break;
			}
			// Clamping to the available size has no effect in an unbounded direction.
			totalWidth = Math.Min(totalWidth, maxWidth);
			totalHeight = Math.Min(totalHeight, maxHeight);
			return new Size(totalWidth, totalHeight);
		}
	}
}
