using System.ComponentModel;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI
{
	/// <summary>
	/// Whether the annotation is shown (written new: the caption alignment previews of 125 hide the annotations they do
	/// not show); the annotation element keeps it as every control element does.
	/// </summary>
	public abstract partial class Annotation
	{
		[Description("Determines whether the annotation is visible."), Category("Appearance"), DefaultValue(true)]
		public bool Visible
		{
			get
			{
				ThrowExceptionIfDisposed();
				return Element.Visible;
			}
			set
			{
				ThrowExceptionIfDisposed();
				Element.Visible = value;
			}
		}
	}
}
