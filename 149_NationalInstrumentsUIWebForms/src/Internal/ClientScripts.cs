/*
 * Holds the constant names and string builders for the JavaScript that ASP.NET callbacks send back
 * to the client. RefreshScripts turns RefreshCallbackResult objects into "return new
 * NI.RefreshCallbackResult(...)" statements and joins several of them with tabs.
 * NumericEditClientScripts builds the inline focus, change and callback-argument handlers for a
 * NumericEdit, using the form id and hidden-field id from WebControlHelper. The tab separator is
 * shared by both parts, so any value placed between separators must not contain a raw tab.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Web.UI.WebControls;
using NationalInstruments.UI;
using System;

namespace NationalInstruments.UI.WebForms.Internal
{
    internal static class ClientScripts
    {
        #region Constants

        /// <summary>
        /// Resource name of the file that contains the JS client side support.
        /// </summary>
        public const string ClientSupportScriptPath = "NationalInstruments.UI.WebForms.Client.ClientSupport.js";
        /// <summary>
        /// This separator is used both between refresh statements and between numeric-edit callback
        /// arguments.
        /// </summary>
        public const string TabSeparator = "\t";
        
        /// <summary>
        /// JS method used to update WebImage control's underlying image.
        /// </summary>
        public const string UpdateControlImageName = "NI.UpdateControlImage";

        #endregion

        /// <summary>
        /// Contains methods that generate client script for RefreshCallbackResult objects.
        /// </summary>
        internal static class RefreshScripts
        {
            #region Constants

            /// <summary>
            /// JS callback method of the refresh manager.
            /// </summary>
            public const string RefreshClientCallbackName = "NI.RefreshManager.ClientCallback";
            /// <summary>
            /// A prefix for generated client timer variable names.
            /// </summary>
            public const string TimerIdPrefix = "NI.TimerID_";
            public const string SetIntervalName = "setInterval";
            public const string ClearIntervalName = "clearInterval";
            public const string SetTimeoutName = "setTimeout";
            public const string ClearTimeoutName = "clearTimeout";
            private const string REFRESHCALLBACKRESULT_CLASSNAME = "NI.RefreshCallbackResult";

            #endregion

            #region Generation

            /// <summary>
            /// Genarates a constructor statement for the given RefreshCallbackResult object.
            /// </summary>
            public static string BuildRefreshResult(RefreshCallbackResult value)
            {
                string result = string.Empty;
                if(value != null)
                {
                    // The argument order must match the client constructor. The type enum goes in
                    // as its integer value and every string goes in as a quoted, escaped literal
                    // or as null.
                    string[] parameters = new string[]
                        {((int)value.Type).ToString(CultureInfo.InvariantCulture), 
                        GetDeserializedValue(value.ClientID),
                        GetDeserializedValue(value.Value),
                        GetDeserializedValue(value.HiddenFieldName),
                        GetDeserializedValue(value.HiddenFieldValue),
                        GetDeserializedValue(value.ImageUrl),
                        GetDeserializedValue(value.ToolTip)
                        };
                    // For example, Type 2 with ClientID "g1" and all other fields null gives
                    // "return new NI.RefreshCallbackResult(2,'g1',null,null,null,null,null);".
                    result = string.Format(CultureInfo.InvariantCulture, 
                        "return new {0}({1});", REFRESHCALLBACKRESULT_CLASSNAME, string.Join(",", parameters));
                }
                return result;
            }

            /// <summary>
            /// Generates a list of RefreshCallbackResult constructor statements for the given collection.
            /// </summary>
            public static string BuildRefreshResults(ICollection<RefreshCallbackResult> value)
            {
                string result = string.Empty;
                // A null or empty collection yields an empty string.
                if(value != null && value.Count > 0)
                {
                    List<string> statements = new List<string>();
                    foreach(RefreshCallbackResult refreshResult in value)
                    {
                        // Results of type None produce no statement. If every result is None, the
                        // join of an empty array also gives an empty string.
                        if(refreshResult.Type != RefreshCallbackResultTypes.None)
                        {
                            statements.Add(BuildRefreshResult(refreshResult));
                        }
                    }
                    // The results can be separated by tabs without ambiguity because
                    // GetDeserializedValue escapes tabs inside values, so the only raw tabs left
                    // are these separators.
                    result = string.Join(TabSeparator, statements.ToArray());
                }
                return result;
            }

            /// <summary>
            /// Serializes a string object to string representation including quotes as a single argument string.
            /// </summary>
            /// <param name="value">Value to serialize.</param>
            private static string GetDeserializedValue(string value)
            {
                // A null value becomes the bare JavaScript literal null, not a quoted string.
                if(value != null)
                {
                    // The value is wrapped in single quotes, with quotes, backslashes, tabs and
                    // line breaks escaped.
                    string escaped = value.Replace("\\", "\\\\").Replace("'", "\\'")
                        .Replace("\r", "\\r").Replace("\n", "\\n").Replace("\t", "\\t")
                        .Replace("\u2028", "\\u2028").Replace("\u2029", "\\u2029");
                    return string.Format(CultureInfo.InvariantCulture, "'{0}'", escaped);
                }
                return "null";
            }

            #endregion
        }

        /// <summary>
        /// Contains methods used for numeric edit.
        /// </summary>
        internal static class NumericEditClientScripts 
        {
            #region Constants

            /// <summary>
            /// The name of the client function that receives numeric-edit callback results.
            /// </summary>
            public const string NumericEditCallbackName = "NI.NumericEdit.ClientCallback";
            /// <summary>
            /// Inline keypress handler text. Its result is returned so the handler can cancel the
            /// keystroke.
            /// </summary>
            public const string KeyPressScript = "return NI.NumericEdit.OnKeyPress();";

            #endregion

            #region Public Static Functions

            /// <summary>
            /// Joins the five values with tabs in a fixed order, so the receiver can split them
            /// apart by position. A null argument becomes an empty field. None of the values may
            /// contain a tab, or the fields would shift.
            /// </summary>
            public static string JoinArguments(string wholeValue, string fractionalValue,
                string direction, string clientID, string xmlHiddenField)
            {
                string[] functionArgs = 
                { wholeValue, fractionalValue, direction, clientID, xmlHiddenField };
                return string.Join(ClientScripts.TabSeparator, functionArgs);
            }
            
            /// <summary>
            /// Generates the JS focus handler statement on the client side.
            /// </summary>
            public static string BuildOnFocusScript(NumericEdit numControl)
            {
                string result = string.Empty;
                // A null control gives an empty handler string rather than an exception. The other
                // builders below handle null the same way.
                if(numControl != null)
                {
                    string clientPageId = WebControlHelper.GetClientPageId(numControl);
                    string hiddenFieldId = WebControlHelper.GetHiddenFieldId(numControl);
                    // The this keyword in the generated handler is the input element raising the
                    // event. The form id comes from PageControls and is empty when the control has
                    // no page.
                    result = string.Format(CultureInfo.InvariantCulture,
                        "NI.NumericEdit.OnFocus('{0}', this, '{1}');",
                        clientPageId,
                        hiddenFieldId);
                }
                return result;
            }

            public static string BuildOnChangeScript(NumericEdit numControl)
            {
                string result = string.Empty;
                if(numControl != null)
                {
                    string clientPageId = WebControlHelper.GetClientPageId(numControl);
                    string hiddenFieldId = WebControlHelper.GetHiddenFieldId(numControl);
                    result = string.Format(CultureInfo.InvariantCulture,
                        "NI.NumericEdit.OnChange('{0}', this, '{1}');",
                        clientPageId,
                        hiddenFieldId);
                }
                return result;
            }

            /// <summary>
            /// This builds the same handler as BuildOnChangeScript, followed by the caller's
            /// statement and a semicolon. For example, "Foo()" gives "NI.NumericEdit.OnChange('f',
            /// this, '__hidden_n1');Foo();".
            /// </summary>
            public static string BuildOnChangeWithScript(NumericEdit numControl, string secondFunctionCall)
            {
                string result = string.Empty;
                if(numControl != null)
                {
                    string clientPageId = WebControlHelper.GetClientPageId(numControl);
                    string hiddenFieldId = WebControlHelper.GetHiddenFieldId(numControl);
                    result = string.Format(CultureInfo.InvariantCulture,
                        "NI.NumericEdit.OnChange('{0}', this, '{1}');{2};",
                        clientPageId,
                        hiddenFieldId,
                        secondFunctionCall);
                }
                return result;
            }

            /// <summary>
            /// Produces an expression with no trailing semicolon, so it can be embedded as an
            /// argument inside a larger callback call.
            /// </summary>
            public static string BuildCallbackArgumentScript(NumericEdit numControl)
            {
                string result = string.Empty;
                if(numControl != null)
                {
                    string clientPageId = WebControlHelper.GetClientPageId(numControl);
                    string hiddenFieldId = WebControlHelper.GetHiddenFieldId(numControl);
                    result = string.Format(CultureInfo.InvariantCulture,
                        "NI.NumericEdit.GetCallbackEventArgument('{0}', '{1}')",
                        clientPageId,
                        hiddenFieldId);
                }
                return result;
            }
            #endregion
        }
    }
}
