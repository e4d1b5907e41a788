/*
 * Manages a vertical scroll bar for a graph. It turns the current view range into the thumb range
 * of a VScrollBarElement, and it hides the bar when the data range is empty. GetLeftWidth and
 * GetRightWidth report a width only on the side chosen by VerticalScrollPosition; SetLeftBounds
 * and SetRightBounds lay the bar out in a given rectangle.
 */
using System.Drawing;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal
{
	/// <summary>
	/// Represents a <see cref="ScrollBarManager"/> that appears on the
	/// vertical edge of the <see cref="XYGraph"/>.
	/// </summary>
	internal class VerticalScrollBarManager : ScrollBarManager
	{
        #region Data Members
		// Properties
        private VerticalScrollPosition m_verticalScrollPosition = VerticalScrollPosition.Right;
        public static readonly PropertyKey PropertyVerticalScrollPosition = new PropertyKey("VerticalScrollPosition");
        /// <summary>
        /// The field initializer and this constant both use Right; ShouldSerializeValue and
        /// ResetValue compare against the constant.
        /// </summary>
        private const VerticalScrollPosition DefaultVerticalScrollPosition = VerticalScrollPosition.Right;

        // Cached Data
        private Domain m_scrollRangeDomain = new LinearDomain(0, 0);
        #endregion

		public VerticalScrollBarManager(Range dataRange)
            : base(dataRange)
        {
        }

        #region Public properties

        /// <summary>
        /// Gets and sets the Domain of the range of the scrollbar.
        /// </summary>
        public Domain ScrollRangeDomain
        {
            get
            {
                return m_scrollRangeDomain;
            }
            set
            {
                m_scrollRangeDomain = value;
            }
        }

        /// <summary>
        /// Gets or sets the vertical scroll position.
        /// </summary>
        public VerticalScrollPosition VerticalScrollPosition
        {
            get
            {
                return m_verticalScrollPosition;
            }
            set
            {
                if (m_verticalScrollPosition != value)
                {
                    m_verticalScrollPosition = value;
                    // Moving the bar to the other side changes the space reserved on each edge, so
                    // this raises a layout change; no property event is raised.
                    OnLayoutChanged();
                }
            }
        }
        #endregion

		protected override ScrollBarElement CreateScrollBarElement()
		{
			return new VScrollBarElement();
		}

		protected override LinearDomain CreateScrollDomain()
		{
            // Built from Maximum to Minimum, so the scroll domain runs in reverse relative to the
            // bar's own range.
            return new LinearDomain(ScrollBarElement.Range.Maximum, ScrollBarElement.Range.Minimum);
		}

        public void SetLeftBounds(LayoutArgs args)
        {
            Bounds = args.ClientRectangle;
            // Both set methods do the same thing: they store the rectangle as Bounds and lay the
            // bar out within it.
            ScrollBarElement.Layout(args);
        }

        public int GetLeftWidth(LayoutArgs args)
        {
            Size preferredSize;

            if (VerticalScrollPosition == VerticalScrollPosition.Left)
            {
                preferredSize = ScrollBarElement.GetPreferredSize(args);
            }
            else
            {
                // A bar on the other side takes no width here.
                preferredSize = Size.Empty;
            }
            return preferredSize.Width;
        }

        public void SetRightBounds(LayoutArgs args)
        {
            Bounds = args.ClientRectangle;
            ScrollBarElement.Layout(args);
        }

        public int GetRightWidth(LayoutArgs args)
        {
            Size preferredSize;

            if (VerticalScrollPosition == VerticalScrollPosition.Right)
            {
                preferredSize =  ScrollBarElement.GetPreferredSize(args);
            }
            else
            {
                preferredSize = Size.Empty;
            }
            return preferredSize.Width;
        }

		protected override void UpdateScrollBar()
		{
            // An empty or inverted data range, such as 5 to 5, hides the bar instead of setting a
            // thumb.
            if (DataRange.Minimum < DataRange.Maximum)
            {
                SetScrollVisibility(true);
                Domain scrollDomain = CreateScrollDomain();
                double max = ScrollRangeDomain.Map(ViewRange.Minimum, scrollDomain);
                // Because the scroll domain is reversed, the view minimum maps to the thumb's
                // maximum and the view maximum to its minimum. Example with linear domains:
                // ScrollRangeDomain runs 0 to 100 and the scroll domain 100 to 0, so a view of 20
                // to 40 gives max 80 and min 60, and the thumb range is 60 to 80.
                double min = ScrollRangeDomain.Map(ViewRange.Maximum, scrollDomain);
                ScrollBarElement.Value = new Range(min, max);
            }
            else
            {
                SetScrollVisibility(false);
            }
		}

        public override bool InDataRange(Range range)
        {
            // Only range.Minimum is checked against DataRange; range.Maximum may lie outside it.
            return (range.Minimum >= DataRange.Minimum && range.Minimum <= DataRange.Maximum);
        }

        public override bool ShouldSerializeValue(object propertyKey)
        {
            if (propertyKey == PropertyVerticalScrollPosition)
            {
                return VerticalScrollPosition != DefaultVerticalScrollPosition;
            }
            return base.ShouldSerializeValue(propertyKey);
        }

        public override void ResetValue(object propertyKey)
        {
            if (propertyKey == PropertyVerticalScrollPosition)
            {
                VerticalScrollPosition = DefaultVerticalScrollPosition;
            }
            else
            {
                base.ResetValue(propertyKey);
            }
        }
	}
}
