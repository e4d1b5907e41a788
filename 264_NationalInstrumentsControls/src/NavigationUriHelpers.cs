using System;
using System.Windows;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using System.Windows.Automation.Peers;
using System.Windows.Automation;

#if SILVERLIGHT
using System.Windows.Controls.Primitives;
#endif

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Helper methods to enforce navigation consistency across all navigation elements
    /// </summary>
    public static class NavigationUriHelpers
    {
        private static bool IsSafeScheme(string scheme)
        {
			switch (scheme)
			{
				case("http"):
				case("https"):
				case("mailto"):
				case("mms"):
				{
					return true;
				}
			}
			return false;
           
        }

        /// <summary>
        /// Attempts to create a Uri from an input string. Returns false if the UriBuilder throws any exceptions.
        /// If the Uri is empty, it considers the attempt successfully and returns true with a null Uri.
        /// </summary>
        /// <param name="url">The string to try to create a uri out of</param>
        /// <param name="uri">The created uri</param>
        /// <returns>True if the Uri was created successfully, false if otherwise</returns>
        [SuppressMessage("Microsoft.Design", "CA1054:UriParametersShouldNotBeStrings", MessageId = "0#", Justification = "the point to this function is to turn a uri into a string")]
        [SuppressMessage("Microsoft.Usage", "CA2234:PassSystemUriObjectsInsteadOfStrings", Justification = "the point to this function is to turn a uri into a string")]
		public static bool TryBuildNavigationUri(string url, out Uri uri)
        {
            try
            {
				if (String.IsNullOrEmpty(url))
				{
					uri = null;
					return true;
				}
                var builder = new UriBuilder(url);
                if (IsSafeScheme(builder.Scheme))
                {
                    uri = builder.Uri;
                    // we don't want to be doing the wrong thing with relative urls
                    if (uri.IsAbsoluteUri)
                    {
                        return true;
                    }
                }
            }
            catch (UriFormatException)
            {
            }
            catch (ArgumentNullException)
            {
            }
            uri = null;
            return false;
        }
    }
}
