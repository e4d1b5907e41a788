/*
 * Lists every FillStyle value as an owner-drawn entry in a drop-down list, each showing a small
 * pattern swatch followed by the style's name. The constructor fills the list and selects the
 * solid style, and the FillStyle property reads and writes that selection. OnMeasureItem and
 * OnDrawItem both look up the entry through GetCurrentItemAtIndex and skip anything it rejects.
 * Swatches are painted with FillStyleForeColor and a background color derived from it, so setting
 * that color repaints the control.
 */
using System;
using System.Windows.Forms;
using NationalInstruments;
using NationalInstruments.UI;
using NationalInstruments.Restricted;
using NationalInstruments.Internal;
using System.Drawing;
using System.ComponentModel;

namespace NationalInstruments.UI.Internal.Design
{
	internal class FillStyleComboBox : ComboBox
	{
		public FillStyleComboBox()
			: base()
		{
			// Variable owner-draw mode makes the control call OnMeasureItem for each entry, so
			// entry heights can follow the font.
			DrawMode = DrawMode.OwnerDrawVariable;
			DropDownStyle = ComboBoxStyle.DropDownList;
			foreach(FillStyle fillStyle in EnumObject.GetValues(typeof(FillStyle)))
			{
				Items.Add(fillStyle);
			}
			SelectedItem = DefaultFillStyle;
			FillStyleForeColor = DefaultFillStyleForeColor;
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public FillStyle FillStyle
		{
			get
			{
				return SelectedItem as FillStyle;
			}
			set
			{
				SelectedItem = value;
			}
		}

		/// <summary>
		/// These attributes keep the designer from showing or serializing the list, which the
		/// constructor rebuilds anyway.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new ObjectCollection Items
		{
			get
			{
				return base.Items;
			}
		}

		static Color DefaultFillStyleForeColor = Color.Red;

		public Color FillStyleForeColor
		{
			get
			{
				return _fillStyleForeColor;
			}
			set
			{
				_fillStyleForeColor = value;
				// The derived background is cached here so drawing does not recompute it for every
				// entry.
				_fillStyleBackColor = GraphicsInternal.GetFillStyleBackColor(_fillStyleForeColor);
				Invalidate();
			}
		}

		private const int ItemPadding = 1;
		static readonly Size DefaultPreviewSize = new Size(32, 24);
		static readonly int DefaultTotalHeight = DefaultPreviewSize.Height + 2 * ItemPadding;
		static readonly FillStyle DefaultFillStyle = FillStyle.Solid;

		Color _fillStyleForeColor;
		Color _fillStyleBackColor;

		protected override void OnMeasureItem(MeasureItemEventArgs e)
		{
			base.OnMeasureItem (e);
			FillStyle fillStyle = GetCurrentItemAtIndex(e.Index);
			if (fillStyle != null)
			{
				string text = fillStyle.ToString();
				int height = (int)(e.Graphics.MeasureString(text, Font).Height);
				// Height is at least 24 + 2 × 1 = 26 pixels, and a font whose text measures taller
				// makes the entry taller.
				e.ItemHeight = Math.Max(DefaultTotalHeight, height);
			}
		}

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			base.OnDrawItem(e);
			FillStyle fillStyle = GetCurrentItemAtIndex(e.Index);
			if (fillStyle != null)
			{
				// The background is highlighted when the item is selected or hovered.
				e.DrawBackground();

				// For a 26-pixel entry the swatch is 32 × 25, inset one pixel from the left and
				// top, and text is later placed two pixels to its right, at X + 35.
				Rectangle previewRect = new Rectangle(e.Bounds.X + ItemPadding, e.Bounds.Y + ItemPadding, DefaultPreviewSize.Width, e.Bounds.Height - ItemPadding);
				using (Brush brush = fillStyle.CreateBrush(null, new FillStyleDrawArgs(previewRect, _fillStyleForeColor, _fillStyleBackColor)))
				{
					e.Graphics.FillRectangle(brush, previewRect);
				}

				string text = fillStyle.ToString();
				SizeF textSize = e.Graphics.MeasureString(text, e.Font);
				float x = previewRect.X + previewRect.Width + 2;
				float y = e.Bounds.Y + (Math.Abs(e.Bounds.Height - textSize.Height) / 2);
				using (Brush brush = new SolidBrush(e.ForeColor))
				{
					e.Graphics.DrawString(text, e.Font, brush, x, y);
				}
			}
		}

		/// <summary>
		/// Returns null for an index outside the list, such as -1, or for a non-FillStyle item,
		/// which tells both drawing callbacks to do nothing.
		/// </summary>
		private FillStyle GetCurrentItemAtIndex(int index)
		{
			FillStyle fillStyle = null;
			if (index >= 0 && index < Items.Count)
			{
				fillStyle = Items[index] as FillStyle;
			}
			return fillStyle;
		}
	}
}
