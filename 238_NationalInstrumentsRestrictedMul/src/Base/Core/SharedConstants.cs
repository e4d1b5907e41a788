using NationalInstruments.Restricted.MultirateDiagram.Resources;

namespace NationalInstruments.Restricted.MultirateDiagram.Base.Core
{
    /// <summary>
    ///     This class contains constants which can be shared between the different LabVIEW DSP Framework assemblies
    /// </summary>
    public static class SharedConstants
    {
        /// <summary>
        ///     The dspDiagram file extension (as a string without the ".")
        /// </summary>
        public const string MrdFileExtension = "gmrd";

        /// <summary>
        ///     The dspDiagram file extension (as a string with the "." including period)
        /// </summary>
        public const string MrdFileExtensionWithSeparator = ".gmrd";

        /// <summary>
        /// Ellipsis constant used for parameter name length overflow cases.
        /// </summary>
        public const string MrdEllipsisConstant = "...";

        /// <summary>
        /// This is the minimum stream length that will be accepted in the stream length UI
        /// </summary>
        public const uint MinimumStreamLength = 0;

        /// <summary>
        ///     The width of a node's icon (classic) view, as a node's own icon view width.
        /// </summary>
        public const float NodeWidthNormal = 25;

        /// <summary>
        ///     The largest radius a polar graph shows by default: the unit circle (the constellation graph's default
        ///     range too).
        /// </summary>
        public const double DefaultRadiusMaximum = 1.0;

        /// <summary>
        ///     The width of a node's expanded list view: the platform's default list-view width.
        /// </summary>
        public const float ExpandedListViewNodeWidth = NationalInstruments.SourceModel.StockDiagramGeometries.ListViewNoMatchedTerminalsDefaultWidth;

        /// <summary>
        /// The largest Valid value for the "Maximum Samples per Iteration (M)" property can have. Anything larger than
        /// this it will throw an Error.
        /// </summary>
        public const uint MaximumSamplesPerIterationErrorLevel = 10000000;

        /// <summary>
        /// The highest Valid value for the "Maximum Samples per Iteration (M)" property can have. Anything larger than
        /// this it will throw a warning.
        /// </summary>
        public const uint MaximumSamplesPerIterationWarningLevel = 1000000;
        
        public const string DspMocIdentifier = "NationalInstruments.LabVIEW.DspDiagram.DspMoc";
        
        public const string DomainName = "NI.LabVIEW.DspDiagram";
        
        public static string DefaultDocumentName
        {
            get { return LocalizedStrings.DspDiagramDocumentType_DefaultDocumentName + MrdFileExtensionWithSeparator; }
        }

        /// <summary>
        ///     This is the delimiter used to separate sections in the .dspDiagram file
        /// </summary>
        public static readonly string DataDelimiter = LocalizedStrings.SharedConstants_DataDelimiter;

        /// <summary>
        ///     Represents an unknown value to be written to the LVDSP Xml file
        /// </summary>
        public static readonly string UnknownValue = LocalizedStrings.SharedConstants_UnknownValue;

        /// <summary>
        ///     Represents 'true' using a Sentence Constant value to ensure a constant number of characters.
        /// </summary>
        public static readonly string TrueValue = LocalizedStrings.SharedConstants_TrueValue;

        /// <summary>
        ///     Represents 'true' using the full word as true.
        /// </summary>
        public static readonly string TrueValueLongForm = LocalizedStrings.SharedConstants_TrueValue_LongForm;

        /// <summary>
        ///     Represents 'false' using a Sentence Constant value to ensure a constant number of characters.
        /// </summary>
        public static readonly string FalseValue = LocalizedStrings.SharedConstants_FalseValue;

        /// <summary>
        ///     Represents 'false' using the full word as false.
        /// </summary>
        public static readonly string FalseValueLongForm = LocalizedStrings.SharedConstants_FalseValue_LongForm;
        
        /// <summary>
        ///     Represents '0' using a Sentence Constant value to ensure a constant number of characters.
        /// </summary>
        public static readonly string ZeroValue = LocalizedStrings.SharedConstants_ZeroValue;
    }
}
