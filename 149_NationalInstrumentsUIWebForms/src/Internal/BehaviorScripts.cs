/*
 * Builds the JavaScript snippets that create client-side behavior objects for Legend, Boolean,
 * NumericPointer and NumericEdit controls, and picks which embedded behavior-support script file a
 * request gets. Every Build method takes its three identifiers from WebControlHelper: the behavior
 * variable name, the control's ClientID and the XML hidden-field id. All of them are formatted
 * with the invariant culture, so the generated script does not vary with the server's culture.
 * Each nested static class groups a control's type name and the string keys used with that
 * control. GetBehaviorScriptPath asks BrowserHelper for the requesting browser's Internet Explorer
 * level and returns a resource name.
 */
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Globalization;
using System.Web;
using System.Web.UI;
using NationalInstruments.UI;

namespace NationalInstruments.UI.WebForms.Internal
{
    #region BehaviorScripts

    /// <summary>
    /// Provides helper methods related to behaviors.
    /// </summary>
    internal static class BehaviorScripts
    {
        #region Public Static Methods

        /// <summary>
        /// Determines if the remote methods are encoded in the string. 
        /// </summary>
        public static bool IsRemoteMethodResult(string value)
        {
            // A null value is answered with false rather than an exception.
            bool result = false;
            // The match is case-sensitive and only checks the start of the text, so
            // "<remotemethods>" or text with leading whitespace does not count.
            if(value != null && value.StartsWith(REMOTE_METHODS_PREFIX))
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Returns the file that contains the JS behavior support.
        /// </summary>
        public static string GetBehaviorScriptPath(HttpContext context)
        {
            string result = BEHAVIOR_SUPPORT_FILE;
            // The choice rests only on the level that BrowserHelper reports from the request's
            // browser capabilities.
            ClientCapabilityLevel browserType = BrowserHelper.GetIEVersion(context);
            // The levels are compared by their ordinal value. Any level that compares at or above
            // IExplore8 gets the IE8 file, and every other level keeps the default file.
            if(browserType >= ClientCapabilityLevel.IExplore8)
            {
                result = BEHAVIOR_SUPPORT_IE8_FILE;
            }
            return result;
        }

        #endregion

        #region Constants

        /// <summary>
        /// The marker text that IsRemoteMethodResult looks for at the start of a string.
        /// </summary>
        private const string REMOTE_METHODS_PREFIX = "<RemoteMethods>";
        /// <summary>
        /// Resource name of the file that contains the JS behavior support.
        /// </summary>
        private const string BEHAVIOR_SUPPORT_FILE = "NationalInstruments.UI.WebForms.Client.BehaviorSupport.js";
        /// <summary>
        /// Resource name of the file that contains the JS behavior support for IE8 or higher.
        /// </summary>
        private const string BEHAVIOR_SUPPORT_IE8_FILE = "NationalInstruments.UI.WebForms.Client.BehaviorSupport.IE8.js";

        #endregion

        #region LegendScripts

        /// <summary>
        /// Script text and key names for the Legend control's client behavior.
        /// </summary>
        internal static class LegendScripts
        {
            #region Constants

            /// <summary>
            /// A JavaScript expression, not a quoted string, that is evaluated in the scope of the
            /// client behavior object.
            /// </summary>
            public const string RemoteDataCall = "this.GetRemoteMethodData()";
            public const string LegendTypeName = "Legend";

            #endregion

            #region Subclasses

            #region PointKeys Subclass

            internal static class PointKeys
            {
                #region Constants

                public const string XKey = "X";
                public const string YKey = "Y";

                #endregion
            }

            #endregion

            #region CallbackKeys Subclass

            /// <summary>
            /// Keys that name the server callback, the image URL and the post-back field.
            /// </summary>
            internal static class CallbackKeys
            {
                #region Constants

                public const string ServerCallbackKey = "ServerCallback";
                public const string ImageUrlKey = "ImageUrl";
                public const string PostBackFieldKey = "PostBackField";

                #endregion
            }

            #endregion

            #region ClickKeys Subclass

            internal static class ClickKeys
            {
                #region Constants

                public const string ClickKey = "Click";

                #endregion
            }

            #endregion

            #endregion

            #region Public Static Methods

            /// <summary>
            /// For ClientID "Legend1" this returns "var __behavior_Legend1 = new
            /// NI.LegendBehavior('Legend1', '__xml_Legend1');" followed by the server's newline
            /// sequence.
            /// </summary>
            public static string BuildLegendScript(Legend legend)
            {
                string behaviorRef = WebControlHelper.GetBehaviorId(legend);
                string clientControlID = legend.ClientID;
                string xmlHiddenFieldID = WebControlHelper.GetXmlFieldId(legend);
                // The trailing newline keeps each behavior declaration on its own line when
                // several scripts are concatenated.
                return (string.Format(CultureInfo.InvariantCulture,
                    "var {0} = new NI.LegendBehavior('{1}', '{2}');{3}",
                    behaviorRef,
                    clientControlID,
                    xmlHiddenFieldID,
                    Environment.NewLine));
            }

            /// <summary>
            /// Returns a JavaScript function expression that forwards callback results to the
            /// legend's behavior variable.
            /// </summary>
            public static string BuildCallbackHandler(Legend legend)
            {
                string behaviorRef = WebControlHelper.GetBehaviorId(legend);
                // The doubled braces are format escapes for literal braces. For ClientID "Legend1"
                // the output is "function(result, context) {
                // __behavior_Legend1.HandleCallbackResult(result, context); }".
                return (string.Format(CultureInfo.InvariantCulture, "function(result, context) {{ {0}.HandleCallbackResult(result, context); }}", behaviorRef));
            }
            #endregion
        }

        #endregion

        #region BooleanScripts

        /// <summary>
        /// Script text and key names for the Boolean control. The same layout is repeated in the
        /// NumericPointer and NumericEdit classes below.
        /// </summary>
        internal static class BooleanScripts
        {
            #region Constants

            public const string BooleanTypeName = "Boolean";

            #endregion

            #region Subclasses

            #region BooleanCursorKeys Subclass

            internal static class BooleanCursorKeys
            {
                #region Constants

                public const string CursorKey = "Cursor";

                #endregion
            }

            #endregion
            
            #endregion

            #region Public Static Methods

            /// <summary>
            /// Returns a string representing an instance of the BooleanBehavior class.
            /// </summary>
            public static string BuildBooleanScript(Boolean boolControl)
            {
                string behaviorRef = WebControlHelper.GetBehaviorId(boolControl);
                string clientControlID = boolControl.ClientID;
                string xmlHiddenFieldID = WebControlHelper.GetXmlFieldId(boolControl);
                // The variable name is the same one WebControlHelper.GetBehaviorId gives for this
                // control, so other generated script can refer to the behavior object by that
                // name.
                return (string.Format(CultureInfo.InvariantCulture,
                    "var {0} = new NI.BooleanBehavior('{1}', '{2}');{3}",
                    behaviorRef,
                    clientControlID,
                    xmlHiddenFieldID,
                    Environment.NewLine));
            }

            #endregion
        }

        #endregion

        #region NumericPointerScripts

        internal static class NumericPointerScripts
        {
            #region Constants

            public const string NumericPointerTypeName = "NumericPointer";

            #endregion

            #region Subclasses

            #region NumericPointerCursorKeys Subclass

            internal static class NumericPointerCursorKeys
            {
                #region Constants

                public const string CursorKey = "Cursor";

                #endregion
            }

            #endregion

            #endregion

            #region Public Static Methods

            /// <summary>
            /// Returns a string representing an instance of the NumericPointerBehavior class.
            /// </summary>
            public static string BuildNumericPointerScript(NumericPointer numericPointer)
            {
                string behaviorRef = WebControlHelper.GetBehaviorId(numericPointer);
                string clientControlID = numericPointer.ClientID;
                string xmlHiddenFieldID = WebControlHelper.GetXmlFieldId(numericPointer);
                // This has the same three-argument shape as the Boolean script and differs only in
                // the client constructor name.
                return (string.Format(CultureInfo.InvariantCulture,
                    "var {0} = new NI.NumericPointerBehavior('{1}', '{2}');{3}",
                    behaviorRef,
                    clientControlID,
                    xmlHiddenFieldID,
                    Environment.NewLine));
            }

            #endregion
        }

        #endregion

        #region NumericEditScripts

        internal static class NumericEditScripts
        {
            #region Constants

            public const string NumericEditTypeName = "NumericEdit";

            #endregion

            #region Subclasses

            #region NumericEditCursorKeys Subclass

            internal static class NumericEditCursorKeys
            {
                #region Constants

                public const string CursorKey = "Cursor";

                #endregion
            }

            #endregion

            #endregion

            #region Public Static Methods

            /// <summary>
            /// Returns a string representing an instance of the NumericEditBehavior class.
            /// </summary>
            public static string BuildNumericEditScript(NumericEdit numericEdit)
            {
                string behaviorRef = WebControlHelper.GetBehaviorId(numericEdit);
                string clientControlID = numericEdit.ClientID;
                string xmlHiddenFieldID = WebControlHelper.GetXmlFieldId(numericEdit);
                // The control's ClientID is inserted into the single-quoted arguments as it is,
                // without escaping.
                return (string.Format(CultureInfo.InvariantCulture,
                    "var {0} = new NI.NumericEditBehavior('{1}', '{2}');{3}",
                    behaviorRef,
                    clientControlID,
                    xmlHiddenFieldID,
                    Environment.NewLine));
            }
            #endregion
        }
        #endregion
    }

    #endregion

} // end namespace
