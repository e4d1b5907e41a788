/*
 * Resource dictionary whose Source setter only loads when SecurityHelper reports full trust.
 */
using System;
using System.Windows;

namespace QuaneniaSoftware.Windows.Themes
{
	public class FullTrustResourceDictionary : ResourceDictionary
	{
		public new Uri Source
		{
			get => base.Source;
			set
			{
				// Otherwise the assigned Uri is ignored and Source keeps its previous value.
				if (SecurityHelper.IsFullTrust)
					base.Source = value;
			}
		}
	}
}
