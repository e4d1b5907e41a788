using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using NationalInstruments.UI;
using MTF = NationalInstruments.Restricted.GraphicsInternal;

namespace NationalInstruments.Design.UI
{
    /// <summary>
    /// UI class used for the FillStyle drop down box.
    /// </summary>
    /// <seealso cref="ComboBox"/>
    class FillStyleComboBox : ComboBox
    {
        #region Private static members

        /// <summary>
        /// Owner-drawn list of every FillStyle, each shown as a swatch followed by its name.
        /// </summary>
        private static Color DefaultFillStyleForeColor = Color.Red;
        private static readonly Size DefaultPreviewSize = new Size(32, 24);
        /// <summary>
        /// Item height floor of 26 pixels: the 24-pixel preview plus one pixel of padding above and
        /// below.
        /// </summary>
        private static readonly int DefaultTotalHeight = DefaultPreviewSize.Height + 2;
        private static readonly FillStyle DefaultFillStyle = FillStyle.Solid;

        #endregion

        #region Private readonly members

        private const int ItemPadding = 1;

        #endregion

        #region Private data members

        private Color _fillStyleForeColor;
        private Color _fillStyleBackColor;

        #endregion

        #region Constructors
        /// <summary>
        /// The default constructor that creates the drop down list.
        /// </summary>
        public FillStyleComboBox()
        {
            DrawMode = DrawMode.OwnerDrawVariable;
            DropDownStyle = ComboBoxStyle.DropDownList;
            // Lists every FillStyle value, so the box is never empty after construction.
            foreach (FillStyle fillStyle in EnumObject.GetValues(typeof(FillStyle)))
                Items.Add(fillStyle);
            SelectedItem = DefaultFillStyle;
            FillStyleForeColor = DefaultFillStyleForeColor;
        }
        #endregion

        /// <summary>
        /// The selected FillStyle.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FillStyle FillStyle
        {
            // Returns null when nothing is selected or the selection is not a FillStyle.
            get { return SelectedItem as FillStyle; }
            set { SelectedItem = value; }
        }
       
        /// <summary>
        /// Creates the items inside the drop down list.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new ObjectCollection Items
        {
            get { return base.Items; }
        }

        /// <summary>
        /// The fore color of the drop down list.
        /// </summary>
        public Color FillStyleForeColor
        {
            get { return _fillStyleForeColor; }
            set
            {
                _fillStyleForeColor = value;
                // The back colour is always derived from the fore colour, so swatches never pair
                // colours that were set separately.
                _fillStyleBackColor = MTF.GetFillStyleBackColor(_fillStyleForeColor);
                // Repaints so existing swatches pick up the new colours.
                Invalidate();
            }
        }

        /// <summary>
        /// Overrides the measure item function to create a sizable Height.
        /// </summary>
        /// <param name="e">The graphic item to measure.</param>
        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            base.OnMeasureItem(e);
            FillStyle currentItem = GetCurrentItemAtIndex(e.Index);
            if (currentItem == null)
                return;
            string text = currentItem.ToString();

            var textSize = e.Graphics.MeasureString(text, Font);
            // Items grow to fit the text but are never shorter than 26 pixels.
            e.ItemHeight = Math.Max(DefaultTotalHeight, (int) (textSize.Height));
        }

        /// <summary>
        /// Overrides the draw item function to create and draw the custom-painted drop down list items.
        /// </summary>
        /// <param name="e">The graphic item to draw.</param>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);
            FillStyle currentItem = GetCurrentItemAtIndex(e.Index);
            // The index is -1 when there is no item to draw, such as the edit portion with no
            // selection.
            if (currentItem == null)
                return;
            //draw the background, highlighted when the item is selected or hovered.
			e.DrawBackground();

			//draw a rectangle with the backcolor/forecolor of the specified fill style
			Rectangle fillStyleRect = new Rectangle(e.Bounds.X + ItemPadding, e.Bounds.Y + ItemPadding, DefaultPreviewSize.Width, e.Bounds.Height - ItemPadding);
			using (var backBrush = currentItem.CreateBrush(null, new FillStyleDrawArgs(fillStyleRect, _fillStyleForeColor, _fillStyleBackColor)))
				e.Graphics.FillRectangle(backBrush, fillStyleRect);

			//draw text referring to the fillstyle name.
            string fillStyleString = currentItem.ToString();
            var textSize = e.Graphics.MeasureString(fillStyleString, e.Font);
            // The text starts 2 pixels right of the swatch. With bounds X of 0, the swatch sits at
            // 1 and the text at 35.
            float textOffsetX = fillStyleRect.X + fillStyleRect.Width + 2;
            // Centres the text vertically in the item. Abs keeps the offset non-negative when the
            // text is taller than the item.
            float textOffsetY = e.Bounds.Y + (Math.Abs(e.Bounds.Height - textSize.Height)) / 2;
			using (var textBrush = new SolidBrush(e.ForeColor))
				e.Graphics.DrawString(fillStyleString, e.Font, textBrush, textOffsetX, textOffsetY);
        }

        /// <summary>
        /// Retrieves the FillStyle at the specified index.
        /// </summary>
        /// <param name="index">The index to retrieve the FillStyle.</param>
        /// <returns>The FillStyle at the specified index.</returns>
        private FillStyle GetCurrentItemAtIndex(int index)
        {
            FillStyle fillStyle = null;
            // Out-of-range indexes, including -1, give null. Callers treat null as nothing to draw
            // or measure.
            if (index >= 0 && index < Items.Count)
                fillStyle = Items[index] as FillStyle;
            return fillStyle;
        }
    }
}
