/*
 * Drop-down editor that previews each NumericFillMode by drawing a linear numeric pointer with
 * that mode applied. The fixed sizes set the item height, preview width and editor width, and show
 * two items at a time. The listed values come from the NumericFillMode type converter. Draw saves
 * the pointer's settings, applies fixed preview values, draws it, then restores the saved
 * settings. Where the pointer supports ISupportUpdate, that whole sequence sits inside
 * BeginUpdate/EndUpdate.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using NationalInstruments.Design;
using NationalInstruments.UI;
using NationalInstruments.Restricted;

namespace NationalInstruments.Design.UI
{
	internal class NumericFillModeEditor : PreviewDropDownEditor
	{
		private const int DefaultNumberOfItemsToShowInEditor = 2;

		protected override int ItemHeight
		{
			get { return 124; }
		}

		protected override int PreviewWidth
		{
			get { return 132; }
		}

		protected override int EditorWidth
		{
			get { return 235; }
		}

		protected override int NumberOfItemsToShowInEditor
		{
			get { return DefaultNumberOfItemsToShowInEditor; }
		}

		protected override TypeConverter ConverterFromTypeDescriptor
		{
			get { return TypeDescriptor.GetConverter(typeof(NumericFillMode)); }
		}

		/// <summary>
		/// Returning false means the property grid paints no small value thumbnail beside the
		/// property.
		/// </summary>
		public override bool GetPaintValueSupported(ITypeDescriptorContext context)
		{
			return false;
		}

		protected override void Draw(Graphics g, Rectangle bounds, object item)
		{
			// Items that are not fill modes, and instances that are not linear pointers, draw
			// nothing.
			if (item is NumericFillMode)
			{
				NumericFillMode fillMode = (NumericFillMode)item;
				if (Instance is ILinearNumericPointer)
				{
					// Get an instance of a linear gauge
					ILinearNumericPointer previewGauge = DesignUtility.GetInstanceOfType(Instance, typeof(ILinearNumericPointer)) as ILinearNumericPointer;

					// Save the original state of all of the propeties we're modifying
					bool scaleVisible = previewGauge.ScaleVisible;
					// Each value changed below is captured first so it can be put back after
					// drawing.
					Range range = previewGauge.Range;
					double Value = previewGauge.Value;
					NumericFillMode originalFillMode = previewGauge.FillMode;
					double originalFillBase = previewGauge.FillBaseValue;

					// Modify the properties before drawing it.
					ISupportUpdate supportUpdate = previewGauge as ISupportUpdate;
					if (supportUpdate != null) supportUpdate.BeginUpdate();
					previewGauge.ScaleVisible = false;
					// Fixed settings make the modes comparable: on a 0 to 10 scale with value 5
					// and fill base 2, only the previewed mode differs between items.
					previewGauge.Range = new Range(0, 10);
					previewGauge.Value = 5;
					previewGauge.FillMode = fillMode;
					previewGauge.FillBaseValue = 2;
					// Fits the preview into the drop-down item's bounds before drawing.
					Rectangle previewBounds = DesignUtility.GetDesignModePreviewBounds(previewGauge, bounds);
					previewGauge.Draw(new ComponentDrawArgs(g, previewBounds));

					// Restore the properties here
					previewGauge.ScaleVisible = scaleVisible;
					previewGauge.Range = range;
					previewGauge.Value = Value;
					previewGauge.FillMode = originalFillMode;
					previewGauge.FillBaseValue = originalFillBase;
					// EndUpdate comes after the restore, so the preview changes and their undoing
					// fall within one update batch.
					if (supportUpdate != null) supportUpdate.EndUpdate();
				}
			}
		}
	}
}
