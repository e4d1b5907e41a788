using NationalInstruments.UI.WebForms;
using System.Web.UI;

namespace NationalInstruments.UI.WebForms.Internal
{
	/// <summary>
	/// Use this class to intercept webcontrol building for DynamicWebImage.
	/// </summary>
    internal class DynamicWebImageBuilder : ControlBuilder
	{
		/// <summary>
		/// This is overridden to process the virtual proxies of the web image once it has been built.
		/// </summary>
		public override object BuildObject()
		{
			object webControl = base.BuildObject();

			DynamicWebImage webImage = webControl as DynamicWebImage;
			// If the built object is not a DynamicWebImage, the "as" gives null and this call
			// throws NullReferenceException.
			webImage.ProcessVirtualProxies();

			return webImage; 
		}
	}
}
