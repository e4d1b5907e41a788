/*
 * Holds the string names of shared properties in three groups. The first covers schedule and
 * timing results: execution time, initiation interval, firing count, buffer depth, token counts,
 * clock frequency and throughput. The second covers data settings (data, data type, direction,
 * source and file), and the third covers display state (visibility, tool tip, radix, the compile
 * and analysis flags, and the parameter display value). Each value passes through
 * LocalizationHelpers.NotLocalized and is static readonly rather than const, so it is set when the
 * class is first used.
 */
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.MultirateDiagram.Base.Core
{
    public static class SharedPropertyNames
    {
        /// <summary>
        /// Each string is its field name without the PropertyName suffix, except for
        /// ParameterDisplayValuePropertyName below.
        /// </summary>
        public static readonly string DiagramExecutionTimePropertyName = LocalizationHelpers.NotLocalized("DiagramExecutionTime");
        public static readonly string DiagramInitiationIntervalPropertyName = LocalizationHelpers.NotLocalized("DiagramInitiationInterval");
        public static readonly string NodesExecutionTimePropertyName = LocalizationHelpers.NotLocalized("NodesExecutionTime");
        public static readonly string NodesInitiationIntervalPropertyName = LocalizationHelpers.NotLocalized("NodesInitiationInterval");
        public static readonly string FiringCountPropertyName = LocalizationHelpers.NotLocalized("FiringCount");
        public static readonly string BufferDepthPropertyName = LocalizationHelpers.NotLocalized("BufferDepth");
        public static readonly string TokenCountPropertyName = LocalizationHelpers.NotLocalized("TokenCount");
        public static readonly string PortTokenCountPropertyName = LocalizationHelpers.NotLocalized("PortTokenCount");
        public static readonly string ScheduleResultsPropertyName = LocalizationHelpers.NotLocalized("ScheduleResults");
        public static readonly string DesignClockFrequencyHertzPropertyName = LocalizationHelpers.NotLocalized("DesignClockFrequencyHertz");
        public static readonly string ThroughputPropertyName = LocalizationHelpers.NotLocalized("Throughput");
        
        public static readonly string DataPropertyName = LocalizationHelpers.NotLocalized("Data");
        public static readonly string DataTypePropertyName = LocalizationHelpers.NotLocalized("DataType");
        public static readonly string DirectionPropertyName = LocalizationHelpers.NotLocalized("Direction");
        public static readonly string DataSourcePropertyName = LocalizationHelpers.NotLocalized("DataSource");
        /// <summary>
        /// DataFile is also the name that the schema's qualified-name mutations target inside the
        /// DataInitialization element.
        /// </summary>
        public static readonly string DataFilePropertyName = LocalizationHelpers.NotLocalized("DataFile");
        
        public static readonly string VisibilityPropertyName = LocalizationHelpers.NotLocalized("Visibility");
        public static readonly string ToolTipPropertyName = LocalizationHelpers.NotLocalized("ToolTip");
        public static readonly string RadixPropertyName = LocalizationHelpers.NotLocalized("Radix");
        public static readonly string RadixVisibilityPropertyName = LocalizationHelpers.NotLocalized("RadixVisibility");
        public static readonly string CompileResultsClearedPropertyName = LocalizationHelpers.NotLocalized("CompileResultsCleared");
        public static readonly string AnalysisCompletePropertyName = LocalizationHelpers.NotLocalized("AnalysisComplete");
        /// <summary>
        /// The name here is DisplayValue, without the Parameter prefix that the field name carries.
        /// </summary>
        public static readonly string ParameterDisplayValuePropertyName = LocalizationHelpers.NotLocalized("DisplayValue");
    }
}
