using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.Restricted;
using NationalInstruments.Design;

namespace NationalInstruments.UI.Internal
{
    /// <summary>
    /// Represents one item in a legend.
    /// </summary>
    internal class LegendItemElement : ControlElement
    {
		#region Static Fields

		/// <summary>
		/// Identifies the <see cref="Text"/> property.
		/// </summary>
		public static readonly PropertyKey PropertyText = new PropertyKey("Text");

		/// <summary>
		/// Identifies the <see cref="Source"/> property.
		/// </summary>
		public static readonly PropertyKey PropertySource = new PropertyKey("Source");

		#endregion Static Fields

		#region Constants

		/// <summary>
		/// The default text for the control.
		/// The value is String.Empty.
		/// </summary>
		private static readonly string s_defaultText = string.Empty;

        /// <summary>
        /// The default source for the control.
		/// The value is null.
        /// </summary>
		private static readonly ILegendItemSource s_defaultSource = null;

		/// <summary>
		/// Distance between the symbol and the text.
		/// </summary>
		private const int SPACING = 2;

        /// <summary>
        /// Enumeration for the parts of the legend item to possibly draw.
        /// </summary>
        [Flags()]
        private enum LegendItemParts
        {
            /// <summary>
            /// The symbol for the item.
            /// </summary>
            Item = 2,

            /// <summary>
            /// The text of the item.
            /// </summary>
            Text = 4,

            /// <summary>
            /// Everything.
            /// </summary>
            All = Text | Item
        }
        #endregion

		#region Instance Fields
		
		/// <summary>
        /// The text to display in the legend.
        /// </summary>
        private string m_text;
        
        /// <summary>
        /// The source for the legend item.
        /// </summary>
        private ILegendItemSource m_source;
		
		#endregion

		#region Construction

		/// <summary>
		/// Initializes a new instance of the <see cref="LegendItemElement"/> class.
		/// </summary>
		private LegendItemElement()
		{
			// The parameterless constructor exists only for CreateClone; the clone gets its text
			// and source afterwards through CopyTo.
			Initialize();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="LegendItemElement"/> class with 
		/// the specified owner.
		/// </summary>
		/// <param name="owner">The object that owns this element.</param>
		public LegendItemElement(object owner) :
			base(owner)
		{
			// Defaults must be set here because the base constructor does not know about the text
			// or the source.
			Initialize();
		}
		#endregion

		#region Private Methods

		/// <summary>
		/// Initializes default values.
		/// </summary>
		private void Initialize()
		{
			// The text is never null: the setter maps null to the empty default as well, so
			// measuring and drawing can use it directly.
			m_text = s_defaultText;
			m_source = s_defaultSource;
			
			// this element can not be transparent because it is a mixed z-order element, so we
			// set DrawPhases to Foreground to make it easier for users to control the z-order.
			DrawPhases = DrawPhases.Foreground;
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets or sets the caption text.
		/// </summary>
		public string Text
		{
			get
			{
				return m_text;
			}
			set
			{
				if (m_text != value)
				{
					// Assigning null stores the empty default, so a later get returns an empty
					// string rather than null.
					m_text = value == null ? s_defaultText : value;
					OnPropertyChanged(PropertyText);
					// A text change alters the measured width, so layout is recomputed and not
					// just the appearance.
					OnLayoutChanged();
				}
			}
		}

        /// <summary>
        /// Gets or Sets the source of the legend item.
        /// </summary>
        public ILegendItemSource Source
        {
            get
            {
                return m_source;
            }
            set
            {
                // Setting the same source again is a no-op, which keeps the event handlers from
                // being attached twice.
                if(m_source != value)
                {
                    // Unhook the old source first; otherwise a replaced source would keep this
                    // element alive through its events and keep forcing redraws.
                    if (m_source != null)
                    {
                        m_source.Disposed -= this.HandleLegendItemSourceDisposedEvent;
                        m_source.LegendItemChanged -= this.HandleLegendItemSourceChangedEvent;
                    }
                    m_source = value;
                    if (m_source != null)
                    {
                        // Both handlers are attached only while the source is set, so a disposed
                        // source clears itself and a change repaints the item.
                        m_source.Disposed += this.HandleLegendItemSourceDisposedEvent;
                        m_source.LegendItemChanged += this.HandleLegendItemSourceChangedEvent;
                    }
                    OnPropertyChanged(PropertySource);
                    // Only the appearance changes here; the symbol size comes from the legend, not
                    // from the source, so layout is unaffected.
                    OnAppearanceChanged();
                }
            }
        }
		#endregion
		
		#region Public Methods
		
		/// <summary>
		/// Gets the bounds of the item in the legend.
		/// </summary>
		/// <returns>The calculated bounds of the item.</returns>
		public Rectangle GetItemBounds()
		{
			// The symbol keeps the left edge of the element and is centred vertically only when
			// the element is taller than the symbol. Example: bounds height 20 and item height 10
			// give an offset of 5.
			Rectangle bounds = this.Bounds;
			Size itemSize = this.ItemSize;

			int x = bounds.X;
			int y = bounds.Y;

			if (bounds.Height > itemSize.Height)
			{
				// Integer division rounds an odd leftover down, so the extra pixel lands below the
				// symbol.
				y += (bounds.Height - itemSize.Height) / 2;
			}
			return new Rectangle(new Point(x , y ), itemSize);
		}

		/// <summary>
		/// Raises the appearance 'changed' event and causes the containing legend to redraw.
		/// </summary>
		/// <param name="sender">The Legend Item source that is raising this event.</param>
		/// <param name="e">The arguments for the event.</param>
		private void HandleLegendItemSourceChangedEvent(object sender, EventArgs e)
		{
			OnAppearanceChanged();
		}

		/// <summary>
		/// Clears the legend source reference. 
		/// </summary>
		/// <param name="sender">The object that is raising the event.</param>
		/// <param name="e">The <see cref="EventArgs"/> associated with this event.</param>
		private void HandleLegendItemSourceDisposedEvent(object sender, EventArgs e)
		{
			// Going through the setter also unsubscribes from the disposed source and raises the
			// change notifications.
			Source = null;
		}

		/// <summary>
		/// Creates an unitialized instance of <see cref="LegendItemElement"/>.
		/// </summary>
		/// <returns>A copy of the element.</returns>
		protected override ControlElement CreateClone()
		{
			// The returned element has no owner and holds only defaults until CopyTo fills it.
			return new LegendItemElement();
		}

		/// <summary>
		/// Copies properties from this legend item to the specified destination.
		/// </summary>
		/// <param name="clone">The element that will be the copy of this element.</param>
		protected override void CopyTo(ControlElement clone)
		{
			base.CopyTo(clone);

			// The cast assumes the clone came from CreateClone; any other element type would make
			// castedClone null.
			LegendItemElement castedClone = clone as LegendItemElement;
			castedClone.Text = m_text;
			// The clone shares the same source instance and subscribes to its events through the
			// setter.
			castedClone.Source = this.m_source;
		}

		/// <summary>
		/// Gets an <see cref="Boolean"/> value indicating if the specified property should be serialized.
		/// </summary>
		/// <param name="propertyKey">The property that may or may not be serialized.</param>
		/// <returns>An <see cref="Boolean"/> value indicating if the specified property should be serialized.</returns>
		public override bool ShouldSerializeValue(object propertyKey)
		{
			// Because the setter stores the empty default for null, a null text is never written
			// out.
			if (propertyKey == PropertyText)
				return Text != s_defaultText;
            if (propertyKey == PropertySource)
                return Source != s_defaultSource;
			return base.ShouldSerializeValue(propertyKey);
		}

		/// <summary>
		/// Returns the specified property to its default value.
		/// </summary>
		/// <param name="propertyKey">The property to reset.</param>
		public override void ResetValue(object propertyKey)
		{
			if (propertyKey == PropertyText)
			{
				Text = s_defaultText;
			}
			else if (propertyKey == PropertySource)
			{
				Source = s_defaultSource;
			}
			else
			{
				base.ResetValue(propertyKey);
			}
		}
		
		/// <summary>
		/// Draws the legend item symbol.
		/// </summary>
		/// <param name="args">Contains parameters for drawing.</param>
		public void DrawItem(ComponentDrawArgsInternal args)
		{
			DrawLegendItem(args, LegendItemParts.Item);
		}
		
		/// <summary>
		/// Draws the legend item text.
		/// </summary>
		/// <param name="args">Contains parameters for drawing.</param>
		public void DrawText(ComponentDrawArgsInternal args)
		{
			DrawLegendItem(args, LegendItemParts.Text);
		}

		/// <summary>
		/// Draws the element as if the specific scene is open. Use <see cref="ControlElement.InternalPreDraw(ComponentDrawArgsInternal)"/>
		/// and <see cref="ControlElement.InternalPostDraw(ComponentDrawArgsInternal)"/> to provided based-off behaviors in all sub classes.
		/// The clip bounds of the graphics object do not imply a clip rect in all cases; for example, while in design mode
		/// on the form designer, Graphics.SetClip is not called to ensure correct drawing.
		/// </summary>
		/// <param name="args">Contains parameters for drawing.</param>
		protected override void DrawForeground(ComponentDrawArgsInternal args)
		{
			DrawLegendItem(args, LegendItemParts.All);
		}
		
		/// <summary>
		/// Draws the specified parts of the legend item.
		/// </summary>
		/// <param name="args">Contains parameters for drawing.</param>
        /// <param name="partsToDraw">The parts of the legend item to draw.</param>
		private void DrawLegendItem(ComponentDrawArgsInternal args, LegendItemParts partsToDraw)
		{
			Graphics g = args.Graphics;
			Rectangle bounds = args.Bounds;

			SizeF stringSize = SizeF.Empty;
			int totalWidth = 0;
			int totalHeight = 0;
			
			// Measuring on every draw keeps the symbol and text placement consistent with
			// CalculatePreferredSize, which uses the same routine.
			CalculateLegendItemSize(g, out stringSize, out totalWidth, out totalHeight);

			int itemYStart = 0;
			int textYStart = 0;

			CalculateStartPoints(bounds.Y, (int)stringSize.Height, totalHeight,
				out itemYStart, out textYStart);

			// draw the symbol if set
            if ((partsToDraw & LegendItemParts.Item) > 0)
            {
                Rectangle itemBounds = new Rectangle(bounds.X, itemYStart, ItemSize.Width, ItemSize.Height);
                using (GraphicsScope.CreateClipScope(g, itemBounds))
                {
                    if (this.m_source != null)
                    {
                        // A set source draws its own symbol into the clipped box; without one a
                        // plain box is shown.
                        this.m_source.DrawLegendItem(new ComponentDrawArgs(g, itemBounds));
                    }
                    else
                    {
                        DrawDefaultSymbol(g, itemBounds);
                    }
                }
            }

			// The text begins after the symbol plus SPACING pixels, the same offset
			// CalculateLegendItemSize adds to the width.
			if ((partsToDraw & LegendItemParts.Text) > 0)
			{
				using (Brush foreBrush = new SolidBrush(ForeColor))
				{
					// Example: at bounds.X 10 with an item width of 20, the caption starts at x
					// 32.
					PointF textStartPoint = new PointF(bounds.X + ItemSize.Width + SPACING, textYStart);
					g.DrawString(m_text, Font, foreBrush, textStartPoint);
				}
			}
		}

		/// <summary>
		/// Calculates the preferred size of the legend item based on its contents.
		/// </summary>
		/// <param name="layoutArgs"><see cref="LayoutArgs" /> containing parameters used in layout.</param>
		/// <returns><see cref="Size"/> representing the preferred size of the item.</returns>
		internal override Size CalculatePreferredSize(LayoutArgs layoutArgs)
		{
			SizeF stringSize = SizeF.Empty;
			int totalWidth = 0;
			int totalHeight = 0;

			CalculateLegendItemSize(layoutArgs.Graphics, out stringSize, out totalWidth, out totalHeight);

			return new Size(totalWidth, totalHeight);
		}

		/// <summary>
		/// Executes before drawing in the OnPaint method.
		/// </summary>
		/// <param name="args">Contains parameters for drawing.</param>
		/// <returns>Returns true if drawing should continue. Otherwise, false.</returns>
		protected override bool PreDraw(ComponentDrawArgsInternal args)
		{
			// we must call the base PreDraw and return false if it says to return false
			return this.InternalPreDraw(args);
		}

		/// <summary>
		/// Execute things after drawing. This method may not get called if PreDraw returns false.
		/// </summary>
		/// <param name="args">Contains parameters for drawing.</param>
		protected override void PostDraw(ComponentDrawArgsInternal args)
		{
			this.InternalPostDraw(args);
		}

		/// <summary>
		/// Draws the default symbol which is just an empty white box with a black border.
		/// </summary>
		/// <param name="g"><see cref="Graphics"/> representing the graphics context to draw into.</param>
		/// <param name="symbolDisplayRectangle"><see cref="Rectangle"/> representing the boundaries of the symbol.</param>
        private static void DrawDefaultSymbol(Graphics g, Rectangle symbolDisplayRectangle)
        {
            g.FillRectangle(Brushes.White, symbolDisplayRectangle);
            GraphicsInternal.DrawRectangle(g, Pens.Black, symbolDisplayRectangle);
        }

        /// <summary>
        /// Calculates the values necessary to draw a legend item.
        /// </summary>
        /// <param name="graphics">Graphics that the legend item will be drawn into.</param>
        /// <param name="stringSize">SizeF containing the size necessary to draw the string.</param>
        /// <param name="totalWidth">Integer representing the total width of the item (symbol + text).</param>
        /// <param name="totalHeight">Integer representing the total height of the item (symbol + text).</param>
        private void CalculateLegendItemSize(Graphics graphics, out SizeF stringSize, out int totalWidth, out int totalHeight)
        {
            #region Evaluate Strings

            // Widths and heights are truncated to int, so a fractional measured size can lose up
            // to one pixel.
            stringSize = graphics.MeasureString(m_text, Font);
            
            // Example: item width 20, SPACING 2 and measured text width 40.7 give a total width of
            // 62.
            totalWidth = ItemSize.Width + SPACING + (int)stringSize.Width;
            // The taller of symbol and text sets the row height; the shorter one is centred by
            // CalculateStartPoints.
            totalHeight = Math.Max(ItemSize.Height, (int)stringSize.Height);

            #endregion
        }

        /// <summary>
        /// Calculates the starting poins (the upper left corner, which gets translated into a point) for
        /// both the symbol and the string.
        /// </summary>
        /// <param name="startPointYCoord">Integer containing the starting Y coordinate of the <see cref="Rectangle" /> used to draw the symbol and the string.</param>
        /// <param name="stringHeight">Integer containing the height of the string.</param>
        /// <param name="totalHeight">Integer containgin the total height of both the symbol and the string.</param>
        /// <param name="itemStartPointYCoord">Integer containing the starting Y coordinate of the symbol.</param>
        /// <param name="stringStartPointYCoord">Integer containing the starting Y coordinate of the string.</param>
        private void CalculateStartPoints(int startPointYCoord, int stringHeight, int totalHeight, out int itemStartPointYCoord, out int stringStartPointYCoord)
        {
            // Whichever of the two is taller starts at the top; the other is offset by half the
            // difference. Example: total height 16 and string height 12 put the text 2 pixels
            // down.
            if (this.ItemSize.Height > stringHeight)
            {
                itemStartPointYCoord = startPointYCoord;
                stringStartPointYCoord = startPointYCoord + (totalHeight - stringHeight) / 2;
            }
            else
            {
                itemStartPointYCoord = startPointYCoord + (totalHeight - this.ItemSize.Height) / 2;
                stringStartPointYCoord = startPointYCoord;
            }
        }

        #endregion

        #region Private Properties

        private Size ItemSize
        {
            get
            {
                // Outside a legend the default size is used, so the element can still be measured
                // and drawn on its own.
                LegendElement legend = GetAncestor(typeof(LegendElement)) as LegendElement;
                if (legend == null)
                    return LegendElement.DefaultItemSize;
                return legend.ItemSize;
            }
        }
        #endregion
    }
}
