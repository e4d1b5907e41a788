/*
 * Shared helpers that web controls use to name their client-side artifacts, register embedded
 * scripts, and convert values to the strings that client script and view state use. The id helpers
 * prefix the control's ClientID, so one control gets matching hidden-field, XML-field and
 * behavior-variable names across every generated script. The conversion helpers format bools,
 * colors, rectangles, fonts and doubles, and the generic methods wrap StateBag access,
 * TypeConverter conversion and service lookup, returning a default value when nothing is found.
 */
using System;
using System.Globalization;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing;
using System.ComponentModel;

using NationalInstruments.UI;

namespace NationalInstruments.UI.WebForms.Internal
{
    /// <summary>
    /// Utility class containing methods for manipulation of controls
    /// </summary>
    internal static class WebControlHelper
    {
        #region Constants

        /// <summary>
        /// Prefix for client hidden field.
        /// </summary>
        private const string CONTROL_HIDDEN_FIELD_PREFIX = "__hidden_";

        /// <summary>
        /// Prefix for client hidden field with XML data.
        /// </summary>
        private const string CONTROL_HIDDEN_XML_PREFIX = "__xml_";

        /// <summary>
        /// Prefix for client script variables which contain behavior references.
        /// </summary>
        private const string CONTROL_BEHAVIOR_PREFIX = "__behavior_";

        /// <summary>
        /// Combined with the "{0}-{1}" format in GetBehaviorName, this suffix produces two hyphens
        /// in a row.
        /// </summary>
        private const string BEHAVIOR_REFERENCE_SUFFIX = "-Behavior";

        private const string BOOLEAN_VALUE_0 = "0";
        private const string BOOLEAN_VALUE_1 = "1";

        private const string FONT_FORMAT_VALUE_NORMAL = "normal";
        private const string FONT_FORMAT_VALUE_ITALIC = "italic";
        private const string FONT_FORMAT_VALUE_BOLD = "bold";
        #endregion

        #region Public Methods
        
        /// <summary>
        /// Generates new UID.
        /// </summary>
        public static string NewGuidString()
        {
            Guid newGuid = Guid.NewGuid();
            // The "N" format gives 32 hex digits with no hyphens, which are then upper-cased.
            return newGuid.ToString("N").ToUpper(CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Compare two strings.
        /// </summary>
        public static bool EqualsIgnoreCase(string string1, string string2)
        {
            // A null string compares equal only to another null string.
            return (string.Compare(string1, string2, true, CultureInfo.InvariantCulture) == 0);
        }

        /// <summary>
        /// Gets hidden field reference.
        /// </summary>
        public static string GetHiddenFieldId(WebControl webControl)
        {
            // For ClientID "Graph1" this is "__hidden_Graph1". GetXmlFieldId and GetBehaviorId
            // give "__xml_Graph1" and "__behavior_Graph1".
            return string.Format(CultureInfo.InvariantCulture, "{0}{1}", CONTROL_HIDDEN_FIELD_PREFIX, webControl.ClientID);
        }

        /// <summary>
        /// Gets hidden Xml field reference.
        /// </summary>
        public static string GetXmlFieldId(WebControl webControl)
        {
            return string.Format(CultureInfo.InvariantCulture, "{0}{1}", CONTROL_HIDDEN_XML_PREFIX, webControl.ClientID);
        }

        /// <summary>
        /// Gets hidden Behavior field reference.
        /// </summary>
        public static string GetBehaviorId(WebControl webControl)
        {
            return string.Format(CultureInfo.InvariantCulture, "{0}{1}", CONTROL_BEHAVIOR_PREFIX, webControl.ClientID);
        }

        /// <summary>
        /// Gets behavior control id.
        /// </summary>
        public static string GetBehaviorName(WebControl webControl)
        {
            // This uses UniqueID rather than ClientID, so UniqueID "ctl00$Graph1" gives
            // "ctl00$Graph1--Behavior".
            return string.Format(CultureInfo.InvariantCulture, "{0}-{1}", webControl.UniqueID, BEHAVIOR_REFERENCE_SUFFIX);
        }

        /// <summary>
        /// Gets form unique ID.
        /// </summary>
        public static string GetClientPageId(WebControl webControl)
        {
            string formUniqueID = string.Empty;
            // A control that is not yet on a page gets an empty form id.
            if(webControl != null && webControl.Page != null)
            {
                formUniqueID = PageControls.GetFormUniqueId(webControl.Page); 
            }
            return formUniqueID;
        }

        /// <summary>
        /// Register client support resources.
        /// </summary>
        public static void RegisterClientSupportScript(Control control)
        {
            if(control != null && control.Page != null && control.Page.ClientScript != null)
            {
                // The script is registered under the ClientScripts type as its key, so the same
                // resource is not registered twice for one page.
                System.Web.UI.ScriptManager.RegisterClientScriptResource(control, typeof(ClientScripts), ClientScripts.ClientSupportScriptPath);
            }
        }

        /// <summary>
        /// Registers the client support behavior.
        /// </summary>
        public static void RegisterBehaviorScript(WebControl control, HttpContext context)
        {
            if(control != null && control.Page != null && control.Page.ClientScript != null)
            {
                // The resource is chosen for each request through BehaviorScripts, so IE8-level
                // browsers receive the IE8 behavior file.
                System.Web.UI.ScriptManager.RegisterClientScriptResource(control, typeof(BehaviorScripts), BehaviorScripts.GetBehaviorScriptPath(context));
            }
        }

        public static string BoolToString(bool boolVal)
        {
            // Client script receives "1" for true and "0" for false.
            return boolVal ? BOOLEAN_VALUE_1 : BOOLEAN_VALUE_0;
        }

        public static string ColorToHex(Color color)
        {
            // Alpha is dropped, and each channel is written as two lowercase hex digits. For
            // example, RGB 255, 0, 128 gives "#ff0080".
            return string.Format(CultureInfo.InvariantCulture, "#{0:x2}{1:x2}{2:x2}", color.R, color.G, color.B);
        }

        public static string RectangleToString(Rectangle rect)
        {
            // The output is edges rather than a size. A Rectangle at 10,20 that is 30 wide and 40
            // high gives "10,20,40,60".
            return string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3}",
                rect.Left, rect.Top, rect.Right, rect.Bottom);
        }

        public static string FontToCss(Font font)
        {
            string css = string.Empty;
            // A null font yields an empty string.
            if(font != null)
            {
                // Builds the CSS font shorthand "style variant weight size/line-height family". An
                // 8.25pt bold Arial font gives "normal normal bold 8.25pt/normal Arial".
                string fontStyle = (font.Italic) ? FONT_FORMAT_VALUE_ITALIC : FONT_FORMAT_VALUE_NORMAL;
                string fontVariant = FONT_FORMAT_VALUE_NORMAL;
                string fontWeight = (font.Bold) ? FONT_FORMAT_VALUE_BOLD : FONT_FORMAT_VALUE_NORMAL;
                string fontSize = string.Format(CultureInfo.InvariantCulture, "{0}pt", font.SizeInPoints);
                string lineHeight = FONT_FORMAT_VALUE_NORMAL;
                string fontFamily = font.Name;

                css = string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} {3}/{4} {5}", 
                    fontStyle, fontVariant, fontWeight, fontSize, lineHeight, fontFamily);
            }
            return css;
        }

        public static string ToCssUrl(string url)
        {
            return string.Format(CultureInfo.InvariantCulture, "url({0})", url);
        }

        /// <summary>
        /// Returns a string that is a valid javascript string argument containing the provided string.
        /// </summary>
        public static string QuoteString(string value)
        {
            // Only backslashes, single quotes, CR and LF are escaped. A null value formats as an
            // empty argument, so the result is ''.
            return string.Format(CultureInfo.InvariantCulture, "'{0}'", value == null ? value : value.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\r", "\\r").Replace("\n", "\\n"));
        }

        public static T GetViewStateValue<T>(StateBag stateBag, string name, T defaultValue)
        {
            T result = defaultValue;
            // A missing entry keeps the default. A stored value of another type makes the cast
            // throw InvalidCastException.
            object stateProperty = stateBag[name];
            if(stateProperty != null)
            {
                result = (T)stateProperty;
            }
            return result;
        }

        public static void SetViewStateValue<T>(StateBag stateBag, string name, T value)
        {
            stateBag[name] = value;
        }

        public static void ClearViewStateValue(StateBag stateBag, string name)
        {
            stateBag[name] = null;
        }

        public static string ConvertToInvariantString<T>(T typedValue)
        {
            string stringValue = string.Empty;

            // The conversion uses the invariant culture, so the text reads the same on every
            // server culture.
            TypeConverter converter = TypeDescriptor.GetConverter(typeof(T));
            if (converter != null)
            {
                stringValue = (converter.ConvertToInvariantString(typedValue));
            }
            return stringValue;
        }

        public static T ConvertFromInvariantString<T>(string stringValue)
        {
            T typedValue = default(T);

            TypeConverter converter = TypeDescriptor.GetConverter(typeof(T));
            if (converter != null)
            {
                // The converter's result is cast to T, so the text must be something that
                // converter can turn into a T.
                typedValue = (T)converter.ConvertFromInvariantString(stringValue);
            }
            return typedValue;
        }

        public static string DoubleToString(double doubleVal)
        {
            // The "R" format round-trips the double, but it uses the current culture, so the
            // decimal separator depends on the server culture.
            return doubleVal.ToString("R", System.Globalization.NumberFormatInfo.CurrentInfo);
        }

        public static double ParseDouble(string stringVal)
        {
            double result = 0;
            // Parsing also uses the current culture, which matches DoubleToString. Text that
            // cannot be parsed, and null, give 0.
            double.TryParse(stringVal, out result);
            return result;
        }

        /// <summary>
        /// Gets an object from the associated service provider.
        /// </summary>
        /// <typeparam name="TService">The type of the object to query the service provider for.</typeparam>
        /// <param name="serviceProvider">The object to retrieve the service from.</param>
        /// <returns>The object service.</returns>
        public static TService GetService<TService>(IServiceProvider serviceProvider)
        {
            TService result = default(TService);

            if (serviceProvider != null)
            {
                object service = serviceProvider.GetService(typeof(TService));
                // A null provider, a missing service or a service of another type each return
                // default(TService).
                if (service is TService)
                {
                    result = (TService)service;
                }
            }

            return result;
        }

        #endregion
    }
}
