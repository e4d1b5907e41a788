using System.Xml.Linq;

namespace NationalInstruments.DynamicProperties
{
	/// <summary>
	/// Class for determining the xml namespace for dynamic properties on proxied parsables
	/// </summary>
	public static class ParsableProxyDynamicPropertyNamespace
	{
		/// <summary>
		/// XmlNamespace used for dynamic properites on parsables after they've been proxied
		/// </summary>
		public static readonly XNamespace XmlNamespace = XNamespace.Get("http://www.ni.com/Core/Proxy");
	}
}
