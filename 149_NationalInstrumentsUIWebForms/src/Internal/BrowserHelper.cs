/*
 * Examines the requesting browser as ASP.NET reports it. GetIEVersion maps an Internet Explorer
 * DOM version to a ClientCapabilityLevel, and SupportsAjaxCallbacks reports whether a page's
 * browser can make script callbacks. Both methods treat a missing context, request or browser
 * object as "unknown" or "not supported" instead of throwing. The script-path helpers use
 * GetIEVersion to choose between their default and IE8 resource files.
 */
using System.Globalization;
using System.Web;
using System.Web.UI;

namespace NationalInstruments.UI.WebForms.Internal
{
    #region BrowserHelper

    /// <summary>
    /// Provides methods that detect the capabilities of the requesting browser.
    /// </summary>
    internal static class BrowserHelper
    {
        /// <summary>
        /// Detects the type of browser being used.
        /// </summary>
        public static ClientCapabilityLevel GetIEVersion(HttpContext context)
        {
            // Unknown is the answer for every browser that is not IE, for unmapped IE versions and
            // for a missing request.
            ClientCapabilityLevel result = ClientCapabilityLevel.Unknown;
            if(context != null && context.Request != null && context.Request.Browser != null)
            {
                HttpBrowserCapabilities browserCaps = context.Request.Browser;
                // The version checks run only when the browser name is "IE". Other browsers never
                // reach MSDomVersion.
                if (IsIFrameSupported(browserCaps))
                {
                    System.Version version = browserCaps.MSDomVersion;
                    if (version.Major == 4)        // IE4 and IE4.01
                    {
                        result = ClientCapabilityLevel.IExplore4;
                    }
                    else if (version.Major == 5)   // major 5, getting minor
                    {
                        // For example, MSDomVersion 5.5 maps to IExplore55, while 5.0 or 5.01 maps
                        // to IExplore5.
                        if (version.Minor >= 5)    // IE5.5 
                        {
                            result = ClientCapabilityLevel.IExplore55;
                        }
                        else                        // IE5
                        {
                            result = ClientCapabilityLevel.IExplore5;
                        }
                    }
                    else if (version.Major == 6)    // IE6
                    {
                        result = ClientCapabilityLevel.IExplore6;
                    }
                    else if (version.Major == 7)    // IE7
                    {
                        result = ClientCapabilityLevel.IExplore7;
                    }
                    else if (version.Major == 8)    // IE8
                    {
                        result = ClientCapabilityLevel.IExplore8;
                    }
                    else if (version.Major == 9)    // IE9
                    {
                        result = ClientCapabilityLevel.IExplore9;
                    }
                    else  // Unknown IE Browser
                    {
                        result = ClientCapabilityLevel.Unknown;
                    }
                }
            }
            else
            {
                result = ClientCapabilityLevel.Unknown;
            }
            return result;
        }

        public static bool SupportsAjaxCallbacks(Page page)
        {
            bool result = false;

            if(page != null && page.Request != null && page.Request.Browser != null)
            {
                HttpBrowserCapabilities browserCaps = page.Request.Browser;

                // Either native callback support or XmlHttp support is enough for a true result.
                result = (browserCaps.SupportsCallback || browserCaps.SupportsXmlHttp);
            }
            return result;
        }

        #region Private Static Methods

        /// <summary>
        /// Determines if the given browser is Internet Explorer.
        /// </summary>
        private static bool IsIFrameSupported(HttpBrowserCapabilities browserCaps)
        {
            return browserCaps != null && (string.Compare(browserCaps.Browser, BROWSER_NAME_IE, true, CultureInfo.CurrentCulture) == 0);
        }

        #endregion

        #region Constants

        private const string BROWSER_NAME_IE = "IE";

        #endregion
    }

    #endregion

} // end namespace
