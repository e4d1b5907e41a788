using System.Security;
using System.Windows;

namespace NationalInstruments.Core
{
	/// <summary>
	/// This is used as a temporary wrapper over the System.Windows.Clipboard.
	/// The only reasons for this are due to the inconsistencies between Silverlight and Standalone
	/// 1.)	Silverlight system clipboard only supports strings, whereas Standalone supports all OLE objects. 
	/// 2.)	Some browsers (FireFox!) cause a security exception unless priveledges are granted by the user. (http://msdn.microsoft.com/en-us/library/cc189050%28v=VS.95%29.aspx)
	///			Also an issue when the app is not at 'full trust'
	/// This class as is only supports strings.
	/// </summary>
	public static class PlatformClipboard
	{
		/// <summary>
		/// Gets or sets a value indicating whether this instance uses its internal clipboard exclusively.  This is generally for testing, but is also useful in cases where your app is not going to have full trust.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance is intended to be used internally; otherwise, <c>false</c> will attempt to use the System.Windows.Clipboard first.
		/// </value>
		public static bool InternalOnly { get; set; }

		/// <summary>
		/// Sets the clipboard text.
		/// </summary>
		/// <param name="text">The text.</param>
		public static void SetText(string text)
		{
			// With InternalOnly set, text never reaches the system clipboard and is kept only in
			// the in-app store.
			if (ShouldUseInternalClipboard())
			{
				_data = text;
				return;
			}

			try
			{
				Clipboard.SetText(text);
			}
			catch(SecurityException) // user denied security priveledges
			{
				_data = text;
			}
		}

		/// <summary>
		/// Sets the clipboard image (264's image export of graphs and tables); as for text, it is kept in the in-app
		/// store when the internal clipboard is used or the system clipboard is denied.
		/// </summary>
		/// <param name="image">The image.</param>
		public static void SetImage(System.Windows.Media.Imaging.BitmapSource image)
		{
			if (ShouldUseInternalClipboard())
			{
				_data = image;
				return;
			}

			try
			{
				Clipboard.SetImage(image);
			}
			catch (SecurityException)
			{
				_data = image;
			}
		}

		/// <summary>
		/// Gets the clipboard text... or null if user denied security
		/// </summary>
		/// <returns>the clipboard text or null if not allowed.</returns>
		public static string GetText()
		{
			// Returns null unless ContainsText is true; a non-string value in the in-app store
			// also gives null.
			if (ContainsText())
			{
				if (ShouldUseInternalClipboard())
				{
					return _data as string;
				}

				try
				{
					return Clipboard.GetText();
				}
				catch (SecurityException) // user denied security priveledges
				{
					return _data as string;
				}
			}

			return null;
		}

		/// <summary>
		/// Determines whether this instance contains text data.
		/// </summary>
		/// <returns>
		/// 	<c>true</c> if this instance contains text; otherwise, <c>false</c>.
		/// </returns>
		public static bool ContainsText()
		{
			if (ShouldUseInternalClipboard())
			{
				return (_data != null) && (_data is string);
			}

			try
			{
				return Clipboard.ContainsText();
			}
			catch(SecurityException) // user denied security priveledges
			{
				return (_data != null) && (_data is string);
			}
		}

		private static bool ShouldUseInternalClipboard()
		{
			return InternalOnly;
		}

		private static object _data;
	}
}
