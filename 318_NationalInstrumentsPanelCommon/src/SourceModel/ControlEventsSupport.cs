using System;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Shared constants among modes relating to panel events.
    /// </summary>
    public static class ControlEventsSupport
    {
        /// <summary>
        /// Name of the field used to expose a reference to an event to an event.
        /// </summary>
        public const string ControlReferenceFieldName = "Control Reference";

        /// <summary>
        /// Name of the field used to expose the panel containing an event to an event.
        /// </summary>
        public const string PanelReferenceFieldName = "Panel Reference";

        /// <summary>
        /// Name of the field used to expose the window containing an event to an event.
        /// </summary>
        public const string WindowReferenceFieldName = "Window Reference";

        // The TypeBuilder parser which parses the encoded cluster (specified in signatures of event types in common) has
        //  certain special registered types which can be mapped to a FormatType. This is one of those special types.
        private static Lazy<ValriTor> _windowReferenceType = new Lazy<ValriTor>(() =>
             DotNetTypeParseHelperDeprecated.ConvertDotNetTypeToValriTorDeprecated(typeof(PanelExecutionWindowProxy), null, new VisualProxyTypeResolver()));

        /// <summary>
        /// Gets the value of the type "{clr-namespace:NationalInstruments.PanelRuntime}PanelExecutionWindowProxy".
        /// </summary>
        public static ValriTor WindowReferenceType => _windowReferenceType.Value;
    }
}
