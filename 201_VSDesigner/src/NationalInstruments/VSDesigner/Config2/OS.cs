using System.Drawing;

namespace NationalInstruments.VSDesigner.Config2
{
	/// <summary>
	/// Settings of the operating system that the integration's windows follow.
	/// </summary>
	public sealed class OS
	{
		private OS()
		{
		}

		/// <summary>
		/// The screen's logical pixels per inch: 96 for normal fonts, 120 for large fonts.
		/// </summary>
		public static int LogPixels
		{
			get
			{
				using (Graphics graphics = Graphics.FromHwnd(System.IntPtr.Zero))
				{
					return (int)graphics.DpiX;
				}
			}
		}
	}
}
