/*
 * Supplies the script pieces for graph controls: it chooses the graph behavior resource file for
 * the request's browser, renders interaction-mode enums as numbers, and builds the declaration of
 * the client NI.GraphBehavior object along with its callback handler. The behavior variable and
 * XML field ids come from WebControlHelper, so they match the names other generated script uses
 * for the same control. The constants and nested key classes hold the event, key and property
 * names that are exchanged with the client.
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
    #region GraphScripts

    /// <summary>
    /// Provides helper methods related to graph behaviors.
    /// </summary>
    internal static class GraphScripts
    {
        #region Public Static Methods

        /// <summary>
        /// Returns the file that contains the Graph Behavior JS .
        /// </summary>
        public static string GetGraphScriptPath(HttpContext context)
        {
            string result = GRAPH_BEHAVIOR_FILE;
            ClientCapabilityLevel browserType = BrowserHelper.GetIEVersion(context);
            // Selection works as in BehaviorScripts: any level comparing at or above IExplore8
            // gets the IE8 graph file.
            if(browserType >= ClientCapabilityLevel.IExplore8)
            {
                result = GRAPH_BEHAVIOR_IE8_FILE;
            }
            return result;
        }

        #region Conversion

        /// <summary>
        /// Converts the GraphWebInteractionModes into a string representing that enum value.
        /// </summary>
        public static string InteractionModeToString(GraphWebInteractionModes interactionModes)
        {
            // The "d" format writes the underlying integer, so a combined value such as 5 becomes
            // "5" rather than a list of names.
            return interactionModes.ToString("d");
        }

        /// <summary>
        /// Converts the DigtalWaveformGraphWebInteractionModes into a string representing that enum value.
        /// </summary>
        public static string DigitalInteractionModeToString(DigitalWaveformGraphWebInteractionModes interactionModes)
        {
            return interactionModes.ToString("d");
        }

        /// <summary>
        /// Converts the ComplexGraphWebInteractionModes into a string representing that enum value.
        /// </summary>
        public static string ComplexInteractionModeToString(ComplexGraphWebInteractionModes interactionModes)
        {
            return interactionModes.ToString("d");
        }

        #endregion

        #region Graph

        public static string BuildGraphScript(Graph graph)
        {
            string behaviorRef = WebControlHelper.GetBehaviorId(graph);
            string behaviorType = GetBehaviorType(graph);
            string clientControlID = graph.ClientID;
            string xmlHiddenFieldID = WebControlHelper.GetXmlFieldId(graph);
            // The behavior type is inserted without quotes because it is a JavaScript enum
            // reference. For ClientID "Graph1" on an XYGraph the output is "var __behavior_Graph1
            // = new NI.GraphBehavior(NI.GraphBehaviorType.XY, 'Graph1', '__xml_Graph1');".
            return (string.Format(CultureInfo.InvariantCulture,
                "var {0} = new NI.GraphBehavior({1}, '{2}', '{3}');{4}",
                behaviorRef,
                behaviorType,
                clientControlID,
                xmlHiddenFieldID,
                Environment.NewLine));
        }

        public static string BuildGraphCallbackHandler(Graph graph)
        {
            string behaviorRef = WebControlHelper.GetBehaviorId(graph);
            // The doubled braces are literal braces in the generated function. The function sends
            // each callback result to the graph's behavior variable.
            return (string.Format(CultureInfo.InvariantCulture, "function(result, context) {{ {0}.HandleCallbackResult(result, context); }}", behaviorRef));
        }

        private static string GetBehaviorType(Graph graph)
        {
            // XY is the default, so any graph type that is not DigitalWaveformGraph gets the XY
            // behavior.
            string behaviorType = GRAPH_BEHAVIOR_XY;
            if(graph is XYGraph || graph is ComplexGraph)
            {
                behaviorType = GRAPH_BEHAVIOR_XY;
            }
            else if(graph is DigitalWaveformGraph)
            {
                behaviorType = GRAPH_BEHAVIOR_DIGITAL;
            }
            return behaviorType;
        }
        #endregion

        #endregion

        #region Constants

        private const string GRAPH_BEHAVIOR_FILE = "NationalInstruments.UI.WebForms.Client.GraphBehavior.js";
        private const string GRAPH_BEHAVIOR_IE8_FILE = "NationalInstruments.UI.WebForms.Client.GraphBehavior.IE8.js";
        /// <summary>
        /// Used to generate a remote method to get all the serializable data for the client.
        /// </summary>
        public const string RemoteDataCall = "this.GetRemoteMethodData()";
        public const string GraphTypeName = "Graph";
        /// <summary>
        /// The names of the edit-range items, in plural and singular form.
        /// </summary>
        public const string EditRangesName = "EditRanges";
        public const string EditRangeName = "EditRange";
        //Must match the values in GraphBehaviorType enumeration.
        private const string GRAPH_BEHAVIOR_XY = "NI.GraphBehaviorType.XY";
        private const string GRAPH_BEHAVIOR_DIGITAL = "NI.GraphBehaviorType.Digital";
        private const string GRAPH_BEHAVIOR_COMPLEX = "NI.GraphBehaviorType.XY";

        #endregion

        #region Subclasses

        #region GraphEventNames Subclass

        /// <summary>
        /// Names of graph events.
        /// </summary>
        internal static class GraphEventNames
        {
            #region Constants

            public const string PlotAreaClickEvent = "PlotAreaClick";
            public const string ZoomXYEvent = "ZoomXY";
            public const string ZoomAroundPointEvent = "ZoomAroundPoint";
            public const string UndoZoomPanEvent = "UndoZoomPan";
            public const string ResetZoomPanEvent = "ResetZoomPan";
            public const string ClickEvent = "Click";
            public const string UpdateRangeEvent = "UpdateRange";

            #endregion
        }

        #endregion

        #region GraphKeys Subclass

        internal static class GraphKeys
        {
            #region Constants

            public const string PlotAreaBoundsKey = "PlotAreaBounds";
            public const string InteractionModeKey = "InteractionMode";
            public const string InteractionEntryCountKey = "InteractionEntryCount";
            public const string UseCustomCursorKey = "UseCustomCursor";
            public const string SelectionColorKey = "SelectionColor";
            public const string PostBackFieldKey = "PostBackField";
            public const string ServerCallbackKey = "ServerCallback";
            public const string PlotAreaClickCallbackKey = "PlotAreaClickCallback";
            public const string ImageUrlKey = "ImageUrl";

            /// <summary>
            /// Keys that name cursors for interaction and for editing ranges.
            /// </summary>
            public const string InteractionCursorKey = "InteractionCursor";
            public const string EditRangeCursorKey = "EditRangeCursor";

            public const string DefaultCursorKey = "DefaultCursor";

            #endregion
        }

        #endregion

        #region GraphPropertyKeys Subclass
        internal static class GraphPropertyKeys
        {
            #region Constants
            public const string AxisTypeKey = "AxisType";

            public const string BoundsKey = "Bounds";
            public const string EditRangeValueKey = "EditRangeValue";
            public const string FontKey = "Font";
            public const string FormattedLabelKey = "FormattedLabel";
            public const string IndexKey = "Index";
            public const string ValueKey = "Value";
            #endregion
        }
        #endregion

        #region GraphEditRangeKeys Subclass
        /// <summary>
        /// Keys for the coordinates, bounds and values of an edit-range operation. XKey and YKey
        /// hold the same strings as the legend point keys.
        /// </summary>
        internal static class GraphEditRangeKeys
        {
            #region Constants

            public const string XKey = "X";
            public const string YKey = "Y";
            public const string LeftKey = "Left";
            public const string TopKey = "Top";
            public const string RightKey = "Right";
            public const string BottomKey = "Bottom";
            public const string NewLabelKey = "NewLabel";
            public const string OldValueKey = "OldValue";
            public const string EditRangeValueKey = "EditRangeValue";
            public const string AxisTypeKey = "AxisType";
            public const string IndexKey = "Index";

            #endregion
        }
        #endregion

        #endregion
    }

    #endregion

} // end namespace
