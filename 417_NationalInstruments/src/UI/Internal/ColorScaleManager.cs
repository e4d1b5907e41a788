/*
 * Holds color scale inner elements for one graph position and stacks the ones whose scale sits at
 * that position. Setting Bounds widens the stored bounds by BoundsInset on the left and right,
 * then places each matching child next to the previous one with a two-pixel gap; hidden children
 * get bounds but add no space. CalculatePreferredSize sums the children's sizes along the stacking
 * direction with the same gaps, and it stores each child's preferred width and height in that
 * child's bounds, which the Bounds setter then reuses. Layout lays out every child in its own
 * bounds, and the domain setters and edit range gathering walk the same children.
 */
using System.Collections.Generic;
using System.Drawing;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal
{
	/// <include file='Internal/docs.xml' path='docs/classDoc[@name="ColorScaleManager"]/*'/>
	internal class ColorScaleManager : AxisManager
	{
		
		/// <summary>
		/// Set once in the constructor; it decides the stacking direction and which children are
		/// placed.
		/// </summary>
		private ColorScalePosition position;
		
		public ColorScaleManager(ColorScalePosition position)
		{
			this.position = position;
		}
		
		public ColorScalePosition Position
		{
			get
			{
				return position;
			}
		}

		internal bool IsHorizontalAxisManager
		{
			get
			{
				return Position == ColorScalePosition.Top || Position == ColorScalePosition.Bottom;
			}
		}

		internal bool IsVerticalAxisManager
		{
			get
			{
				return Position == ColorScalePosition.Left || Position == ColorScalePosition.Right;
			}
		}
		
		public override Rectangle Bounds
		{
		
			get
			{
				return base.Bounds;
			}
			
			set
			{
				// The widened rectangle is stored, and the child rows below take Y and Height (or
				// X and Width) from it, while stacking starts at the unwidened value.Location.
				base.Bounds = new Rectangle(value.X - BoundsInset, value.Y, value.Width + (2 * BoundsInset), value.Height);
				
				// lays out the color scales of specified position
				
				Rectangle tempBounds;
				Point currentTopLeft = value.Location;
				
				// When either size is zero, visible matching children get empty bounds and hidden
				// ones keep theirs.
				if (value.Width == 0 || value.Height == 0)
				{
					foreach (ColorScaleInnerAxisElement axisElement in this.Children)
					{
						if (axisElement.Visible && axisElement.ColorScaleContainer.Position == this.Position)
						{
							axisElement.Bounds = Rectangle.Empty;
						}
					}
					return;
				}
				
				// Right stacks children left to right in collection order. Left walks them in
				// reverse, so the first child ends up rightmost; Bottom and Top behave the same
				// way vertically.
				if (Position == ColorScalePosition.Right)
				{
					foreach (ColorScaleInnerAxisElement axisElement in this.Children)
					{
						if (axisElement.ColorScaleContainer.Position == this.Position)
						{
							tempBounds = axisElement.Bounds;
							tempBounds.Location = currentTopLeft;
							
							// The width comes from the child's current bounds (set by
							// CalculatePreferredSize) and the height spans the manager; then the
							// minimum is applied.
							axisElement.Bounds = ApplyMinimumWidthOrHeight(axisElement, new Rectangle(currentTopLeft.X, Bounds.Y, tempBounds.Width, Bounds.Height));
							
							if (axisElement.Visible)
							{
								// Only visible children move the cursor, by their width plus the
								// two-pixel gap.
								currentTopLeft.X += axisElement.Bounds.Width + 2;
							}
						}
					}
				}
				else if (Position == ColorScalePosition.Left)
				{
					for (int i = Children.Count - 1; i >= 0; i--)
					{
						ColorScaleInnerAxisElement axisElement = Children[i] as ColorScaleInnerAxisElement;
						if (axisElement.ColorScaleContainer.Position == this.Position)
						{
							tempBounds = axisElement.Bounds;
							tempBounds.Location = currentTopLeft;
							axisElement.Bounds = ApplyMinimumWidthOrHeight(axisElement, new Rectangle(currentTopLeft.X, Bounds.Y, tempBounds.Width, Bounds.Height));
							if (axisElement.Visible)
							{
								currentTopLeft.X += axisElement.Bounds.Width + 2;
							}
						}
					}
				}
				else if (Position == ColorScalePosition.Bottom)
				{
					foreach (ColorScaleInnerAxisElement axisElement in this.Children)
					{
						if (axisElement.ColorScaleContainer.Position == this.Position)
						{
							tempBounds = axisElement.Bounds;
							tempBounds.Location = currentTopLeft;
							axisElement.Bounds = ApplyMinimumWidthOrHeight(axisElement, new Rectangle(Bounds.X, currentTopLeft.Y, Bounds.Width, tempBounds.Height));
							if (axisElement.Visible)
							{
								currentTopLeft.Y += axisElement.Bounds.Height + 2;
							}
						}
					}
				}
				else
				{
					for (int i = Children.Count - 1; i >= 0; i--)
					{
						ColorScaleInnerAxisElement axisElement = Children[i] as ColorScaleInnerAxisElement;
						if (axisElement.ColorScaleContainer.Position == this.Position)
						{
							tempBounds = axisElement.Bounds;
							tempBounds.Location = currentTopLeft;
							axisElement.Bounds = ApplyMinimumWidthOrHeight(axisElement, new Rectangle(Bounds.X, currentTopLeft.Y, Bounds.Width, tempBounds.Height));
							if (axisElement.Visible)
							{
								currentTopLeft.Y += axisElement.Bounds.Height + 2;
							}
						}
					}
					
				}
				
			}
		}
		
		/// <summary>
		/// Raises a vertical scale's width to MinimumWidth, or a horizontal scale's height to
		/// MinimumHeight; it never shrinks either.
		/// </summary>
		private static Rectangle ApplyMinimumWidthOrHeight(ColorScaleInnerAxisElement axisElement, Rectangle bounds)
		{
			if (axisElement.ColorScaleContainer.IsVerticalAxis && bounds.Width < axisElement.ColorScaleContainer.MinimumWidth)
			{
				bounds.Width = axisElement.ColorScaleContainer.MinimumWidth;
			}
			else if (axisElement.ColorScaleContainer.IsHorizontalAxis && bounds.Height < axisElement.ColorScaleContainer.MinimumHeight)
			{
				bounds.Height = axisElement.ColorScaleContainer.MinimumHeight;
			}
					
			return bounds;
		}
		
		/// <summary>
		/// Example: a vertical manager with two visible children of widths 40 and 50 gives width
		/// 92, and the height is that of the last matching child. Hidden children's sizes are still
		/// summed; only the gaps depend on visibility.
		/// </summary>
		internal override Size CalculatePreferredSize(LayoutArgs layoutArgs)
		{
			Size preferredSize = Size.Empty;
			int numberOfVisibleAxes = 0;
			
			foreach (ColorScaleInnerAxisElement axisElement in this.Children)
			{
				if (this.Position == axisElement.ColorScaleContainer.Position)
				{
					Size temp = axisElement.GetPreferredSize(layoutArgs);
					axisElement.Bounds = new Rectangle(axisElement.Bounds.X, axisElement.Bounds.Y, temp.Width, temp.Height);
					if (IsVerticalAxisManager)
					{
						preferredSize.Width += temp.Width;
						preferredSize.Height = temp.Height;
					}
					else
					{
						preferredSize.Width = temp.Width;
						preferredSize.Height += temp.Height;
					}
					if (axisElement.Visible)
					{
						numberOfVisibleAxes++;	
					}
				}
			}
			
			if (numberOfVisibleAxes > 1)
			{
				if (IsVerticalAxisManager)
				{
					preferredSize.Width += (numberOfVisibleAxes - 1) * 2;
				}
				else
				{
					preferredSize.Height += (numberOfVisibleAxes - 1) * 2;
				}
			}
			
			return preferredSize;
		}
		
		internal override void Layout(LayoutArgs layoutArgs)
		{
			//force layout of axisElements. 
			foreach (ColorScaleInnerAxisElement axisElement in this.Children)
			{
				// Every child, at any position, is flagged as laying out before its Layout runs,
				// so division data is computed in layout mode.
				axisElement.IsLayingOut = true;
				axisElement.Layout(new LayoutArgs(layoutArgs.Graphics, axisElement.Bounds));
			}

		}
		
		protected override ControlElementCollection CreateChildrenCollection()
		{
			return new ColorScaleInnerAxisElementSubObjectCollection();
		}

		/// <summary>
		/// Shrinks the pixel domain at both ends by 3 plus half the label font height so end labels
		/// fit. Example: start 0, end 200 and font height 12 give 9, so a non-inverted scale gets
		/// (191, 9). This applies to every vertical child, whatever its position.
		/// </summary>
		internal void SetVerticalColorScaleDeviceDomain(double start, double end)
		{
			foreach (ColorScaleInnerAxisElement axisElement in Children)
			{
				if (axisElement.ColorScaleContainer.IsVerticalAxis)
				{
					int spaceToAddForHalfOfMinMaxLabel = (3 + axisElement.ColorScaleContainer.AxisMajorDivisions.LabelFont.Height / 2);
					if (!axisElement.ColorScaleContainer.Inverted)
					{
						axisElement.ColorScaleContainer.SetColorScaleDeviceDomain(end - spaceToAddForHalfOfMinMaxLabel, start + spaceToAddForHalfOfMinMaxLabel);
					}
					else
					{
						axisElement.ColorScaleContainer.SetColorScaleDeviceDomain(start + spaceToAddForHalfOfMinMaxLabel, end - spaceToAddForHalfOfMinMaxLabel);
					}
				}
			}
		}
		
		internal void SetHorizontalColorScaleDeviceDomain(LayoutArgs layoutArgs, double start, double end)
		{
			foreach (ColorScaleInnerAxisElement axisElement in Children)
			{
				if (axisElement.ColorScaleContainer.IsHorizontalAxis)
				{
					XAxisElement actualAxisElement = axisElement.ColorScaleContainer.InternalAxisElement as XAxisElement;
					// Same scheme for horizontal children, using half the widest edge label; here
					// the inverted case takes end first. Example: start 0, end 300 and label width
					// 40 give 23, so a non-inverted scale gets (23, 277).
					int spaceToAddForHalfOfMinMaxLabel = (3 + actualAxisElement.CalculateLargestEdgeLabelWidth(layoutArgs)/ 2);
					if (axisElement.ColorScaleContainer.Inverted)
					{
						axisElement.ColorScaleContainer.SetColorScaleDeviceDomain(end - spaceToAddForHalfOfMinMaxLabel, start + spaceToAddForHalfOfMinMaxLabel);
					}
					else
					{
						axisElement.ColorScaleContainer.SetColorScaleDeviceDomain(start + spaceToAddForHalfOfMinMaxLabel, end - spaceToAddForHalfOfMinMaxLabel);
					}
				}
			}
		}
		
		/// <summary>
		/// Gathers edit range entries only from visible children at this manager's position,
		/// tagging each with the child's index in Children.
		/// </summary>
		internal GraphEditRangeInfoCollection GetColorScaleEditRangeData()
		{
			GraphEditRangeInfoCollection editRangeInfo = new GraphEditRangeInfoCollection();
			
			for (int i = 0; i < Children.Count; i++)
			{
				ColorScaleInnerAxisElement axisElement = this.Children[i] as ColorScaleInnerAxisElement;
				if (axisElement != null)
				{
					if (axisElement.Visible)
					{
						if (axisElement.ColorScaleContainer.Position == this.Position)
						{
							GraphEditRangeInfoCollection temp = axisElement.GetColorScaleEditRangeData(i);
							editRangeInfo.AddRange(temp);
						}
					}
				}
			}
			
			return editRangeInfo;
		}
	}
}
