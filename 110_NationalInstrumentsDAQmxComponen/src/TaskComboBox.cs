using System;
using System.Windows.Forms;
using System.Drawing;
using NationalInstruments.MeasurementStudio;

namespace NationalInstruments.DAQmx.ComponentModel.Design
{
    /// <summary>
    /// Used in DaqComponentDesigner's tasks window to indicate what component it is the tasks for.
    /// </summary>
    public class TaskComboBox : ComboBox
    {
        private const int HorizontalItemPadding = 3;
        private const int TextPadding = 15;

        private Image _componentBmp;

        /// <overload>Initializes a new instance of the <see cref="TaskComboBox" /> class.</overload>
        /// <summary>
        /// Initializes a new instance of the <see cref="TaskComboBox" /> class.
        /// </summary>
        public TaskComboBox()
        {
            // The bitmap is mandatory. Item height, drop-down width and drawing all use its
            // dimensions, so construction fails rather than leaving it null.
            _componentBmp = DesignUtility.GetToolboxBitmap<DaqComponent>();
            if (_componentBmp == null)
            {
                throw ExceptionBuilder.FailedToRetrieveDaqComponentBitmap();
            }

            // Owner drawing is what makes OnDrawItem run. Fixed mode gives every item the single
            // ItemHeight set below.
            DrawMode = DrawMode.OwnerDrawFixed;

            // Runs after _componentBmp is assigned, because the height depends on the bitmap's
            // height.
            AdjustItemHeight();
        }

        /// <summary>
        /// Raises the <see cref="DrawItem"/> event.
        /// </summary>
        /// <param name="e">An <see cref="DrawItemEventArgs"/> containing event data.</param>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            ParameterCheck.ValidateNotNull(e, "e");

            base.OnDrawItem(e);

            // Index is -1 when there is no item to draw, for example with an empty selection. Such
            // calls are skipped instead of indexing Items.
            if ((0 <= e.Index) && (e.Index < Items.Count))
            {
                e.DrawBackground();

                DrawBitmap(e);

                DrawText(e);

                e.DrawFocusRectangle();
            }
        }

        /// <summary>
        /// Raises the <see cref="DropDown"/> event.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> containing event data.</param>
        protected override void OnDropDown(EventArgs e)
        {
            ParameterCheck.NoValidation(e, "e");

            base.OnDropDown(e);

            // Recomputed on every open, so items added or renamed since the last drop-down are
            // measured.
            AdjustDropDownWidth();
        }

        /// <summary>
        /// Raises the <see cref="Control.FontChanged"/> event.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> containing event data.</param>
        protected override void OnFontChanged(EventArgs e)
        {
            ParameterCheck.NoValidation(e, "e");

            base.OnFontChanged(e);

            // A new font changes the text height, so the fixed item height must be recomputed to
            // keep text from clipping.
            AdjustItemHeight();
        }

        /// <summary>
        /// Draws the toolbox bitmap indicating that this is a DaqComponentTask.
        /// </summary>
        /// <param name="e">An <see cref="DrawItemEventArgs"/> containing event data.</param>
        private void DrawBitmap(DrawItemEventArgs e)
        {
            ParameterCheck.ValidateNotNull(e, "e");

            int x = e.Bounds.X + HorizontalItemPadding;
            // This centres the bitmap vertically. For example, a 20-pixel row with a 16-pixel
            // bitmap gives y = Bounds.Y + 2.
            int y = e.Bounds.Y + (e.Bounds.Height - _componentBmp.Height) / 2;
            e.Graphics.DrawImage(_componentBmp, x, y);
        }

        /// <summary>
        /// Draws the text.
        /// </summary>
        /// <param name="e">An <see cref="DrawItemEventArgs"/> containing event data.</param>
        private void DrawText(DrawItemEventArgs e)
        {
            ParameterCheck.ValidateNotNull(e, "e");

            object item = Items[e.Index];
            if (item != null)
            {
                string text = item.ToString();

                if (!string.IsNullOrEmpty(text))
                {
                    // This is measured from e.Bounds.X: bitmap width plus padding on
                    // both sides. For example, 16 + 3*2 = 22.
                    int x = e.Bounds.X + _componentBmp.Width + HorizontalItemPadding * 2;
                    // Vertically centres the text. For example, a 20-pixel row with a 13-pixel
                    // font gives y = Bounds.Y + 3 (integer division).
                    int y = e.Bounds.Y + (e.Bounds.Height - Font.Height) / 2;

                    using (Brush brush = new SolidBrush(e.ForeColor))
                    {
                        e.Graphics.DrawString(text, Font, brush, x, y);
                    }
                }
            }
        }

        /// <summary>
        /// Updates <see cref="ComboBox.DropDownWidth"/> so all items are fully displayed.
        /// </summary>
        private void AdjustDropDownWidth()
        {
            int width = 0;

            using (Graphics graphics = CreateGraphics())
            {
                foreach (object item in Items)
                {
                    if (item != null)
                    {
                        string content = item.ToString();

                        if (content != null)
                        {
                            // MeasureString returns a float, and the cast truncates it.
                            // TextPadding leaves room for that lost fraction.
                            int contentWidth = (int)(graphics.MeasureString(content, Font).Width);
                            width = Math.Max(width, contentWidth);
                        }
                    }
                }
            }

            // For example, the widest text at 100, with a 16-pixel bitmap, gives 100 + 15 + 16 + 6
            // = 137. With no items, the width is just 15 + 16 + 6 = 37.
            DropDownWidth = width + TextPadding + _componentBmp.Width + HorizontalItemPadding * 2;
        }

        /// <summary>
        /// Updates <see cref="ComboBox.ItemHeight"/> so text and bitmap are fully displayed.
        /// </summary>
        private void AdjustItemHeight()
        {
            // The row must fit the taller of text and icon. For example, a 13-pixel font with a
            // 16-pixel bitmap gives 16.
            ItemHeight = Math.Max(Font.Height, _componentBmp.Height);
        }
    }
}
