using System.Windows;
using System.Windows.Resources;

namespace QuaneniaSoftware.Windows.Themes
{
	/// <summary>
	/// Provides functionality that can apply themes against an object this <see cref="ResourceDictionary"/> is in, or an ancestor therof.
	/// </summary>
	internal class ThemedResourceDictionary : ResourceDictionary
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ThemedResourceDictionary"/> class.
		/// </summary>
		public ThemedResourceDictionary()
		{ }
	}
}
