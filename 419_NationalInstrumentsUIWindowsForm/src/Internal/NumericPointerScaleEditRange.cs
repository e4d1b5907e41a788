using System;
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.WindowsForms.Internal
{
	/// <summary>
	/// Lets the user type a new end of the scale of a numeric pointer: a click on an end label of the scale, while
	/// the pointer's interaction mode allows editing the range, opens a text box over the label; Enter or a click
	/// elsewhere gives the text to the pointer's manager, which sets the new range (written new: declared nowhere in
	/// the tree; the linear and radial pointers' helpers derive from it and say when editing is allowed).
	/// </summary>
	internal abstract class NumericPointerScaleEditRange : IDisposable
	{
		private NumericPointer pointer;
		private readonly INumericScaleEditRange scaleEditRange;

		protected NumericPointerScaleEditRange(NumericPointer pointer, INumericScaleEditRange scaleEditRange)
		{
			this.pointer = pointer;
			this.scaleEditRange = scaleEditRange;
			pointer.MouseClick += new MouseEventHandler(OnPointerMouseClick);
		}

		/// <summary>The pointer whose scale is edited.</summary>
		protected NumericPointer e()
		{
			return pointer;
		}

		/// <summary>Whether a linear pointer's interaction mode allows editing the range.</summary>
		protected virtual bool IsDragEnabled()
		{
			return false;
		}

		/// <summary>Whether a radial pointer's interaction mode allows editing the range.</summary>
		protected virtual bool IsRotateEnabled()
		{
			return false;
		}

		private void OnPointerMouseClick(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left || !(IsDragEnabled() || IsRotateEnabled()))
			{
				return;
			}
			foreach (EditRangeInfo info in scaleEditRange.EditRangeData)
			{
				if (info.Bounds.Contains(e.Location))
				{
					using (EditForm form = new EditForm(info, pointer.RectangleToScreen(info.Bounds), scaleEditRange))
					{
						form.ShowDialog(pointer);
					}
					break;
				}
			}
		}

		public void Dispose()
		{
			if (pointer != null)
			{
				pointer.MouseClick -= new MouseEventHandler(OnPointerMouseClick);
				pointer = null;
			}
		}

		/// <summary>The text box over the label; the text it ends with goes to the manager as the label's new value.</summary>
		private sealed class EditForm : EditRangeForm
		{
			private readonly INumericScaleEditRange scaleEditRange;

			public EditForm(EditRangeInfo info, Rectangle bounds, INumericScaleEditRange scaleEditRange)
				: base(info, bounds)
			{
				this.scaleEditRange = scaleEditRange;
			}

			protected override void ApplyRange()
			{
				EditRangeInfo info = GetRangeInfo();
				scaleEditRange.SetEditRangeText(new EditRangeTextChangedEventArgs(GetEditBox().Text, info.Value, info.EditRangeValue));
			}
		}
	}
}
