using System.ComponentModel;
using DevExpress.XtraEditors;
using NationalInstruments.LicenseManagement.UI.Common;

namespace NationalInstruments.LicenseManagement.UI.Controls
{
	/// <summary>
	/// Simple button subclassed for the license manager.
	/// </summary>
	[ToolboxItem(true)]
	public class IxridexSimpleButton : SimpleButton, ILocalizable
	{
		private string storedLookupString;

		/// <summary>
		/// The name (defined in the .resx) of the string to use for internationalization.
		/// </summary>
		[DefaultValue("[Default]")]
		public string ResourceLookupString
		{
			// With no stored lookup string, the Localizer derives one from this button, as
			// IxridexLabelControl does.
			get { return Localizer.GetLookupString(storedLookupString, this, null); }
			set { storedLookupString = value; }
		}
	}
}
