/*
 * Horizontal scroll bar manager that creates an HScrollBarElement, defaults its scroll mode to
 * Auto and records whether the bar sits at the top or the bottom. GetTopHeight and GetBottomHeight
 * report the bar's preferred height only for the chosen side and zero for the other. SetTopBounds
 * or SetBottomBounds then gives the manager and its bar the supplied rectangle. The position takes
 * part in serialization and reset through its property key.
 */
namespace NationalInstruments.UI.Internal
{
	using System;
	using System.Drawing;
	
	/// <summary>
	/// Summary description for HorizontalScrollBarManager.
	/// </summary>
	internal class HorizontalScrollBarManager:ScrollBarManager
	{
		private const ScrollMode DefaultScrollModeValue=ScrollMode.Auto;
		private const HorizontalScrollPosition DefaultScrollPositionValue=HorizontalScrollPosition.Bottom;
		private HorizontalScrollPosition scrollPosition;
		public HorizontalScrollBarManager(Range dataRange)

			:base(dataRange)
		{
			scrollPosition=DefaultScrollPositionValue;
		}

		public static readonly Restricted.PropertyKey PropertyHorizontalScrollPosition = 
			new Restricted.PropertyKey("HorizontalScrollPosition");

		public HorizontalScrollPosition HorizontalScrollPosition
		{
			get{return scrollPosition;}
			set
			{
				// Layout is invalidated only on an actual change, so assigning the current
				// position does nothing.
				if (scrollPosition != value)
				{
					scrollPosition = value;
					OnLayoutChanged();
				}
			}
		}
       
		protected override ScrollBarElement CreateScrollBarElement()
		{
			return new HScrollBarElement();
		}

		public void SetBottomBounds(LayoutArgs args)
		{
			this.Bounds= args.ClientRectangle;
			this.ScrollBarElement.Layout(args);
		}

		public int GetBottomHeight(LayoutArgs args)
		{
			Size size;
			// Example: with the bar at the top this returns 0, while GetTopHeight returns the
			// element's preferred height.
			if(this.HorizontalScrollPosition==HorizontalScrollPosition.Bottom)
			{
				size=this.ScrollBarElement.GetPreferredSize(args);
			}
			else 
			{
				size=Size.Empty;
			}
			return size.Height;
		}

		public void SetTopBounds(LayoutArgs args)
		{
			this.Bounds= args.ClientRectangle;
			this.ScrollBarElement.Layout(args);
		}


		public int GetTopHeight(LayoutArgs args)
		{
			Size size;
			if(this.HorizontalScrollPosition==HorizontalScrollPosition.Top)
			{
				size=this.ScrollBarElement.GetPreferredSize(args);
			}
			else
			{
				size=Size.Empty;
			}
			return size.Height;
		}


		/// <summary>
		/// Overrides the base default so new managers start in Auto, where the bar is hidden while
		/// the whole data range is in view. The base constructor reads this before this class's
		/// constructor body runs, which works because it returns a constant.
		/// </summary>
		protected override ScrollMode DefaultScrollValue
		{
			get{return DefaultScrollModeValue;}
		}
		public override bool ShouldSerializeValue(object propertyKey)
		{
			// Serialized only when the position differs from Bottom.
			if (propertyKey == PropertyHorizontalScrollPosition)
				return (HorizontalScrollPosition != DefaultScrollPositionValue);
			return base.ShouldSerializeValue(propertyKey);
		}


		public override void ResetValue(object propertyKey)
		{
			if (propertyKey == PropertyHorizontalScrollPosition)
			{
				HorizontalScrollPosition = DefaultScrollPositionValue;
				return;
			}
			base.ResetValue(propertyKey);
		}

	}
}
