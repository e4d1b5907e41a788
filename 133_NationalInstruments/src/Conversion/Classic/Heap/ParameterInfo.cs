using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Conversion.Classic.Converters;
using NationalInstruments.Restricted.Conversion.Classic.Heap;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// ParameterInfo
    /// </summary>
    public class ParameterInfo
    {
        /// <summary>
        /// Gets or sets the options.
        /// </summary>
        /// <value>The options.</value>
        [ClassicSource("//labview/branches/2010/dev/source/panel/heapsaveload.h#7", Symbol = "kExtFuncParamOptions")]
        [HeapTagName(HeapTagName.None)]
        [TagDataType(TagDataType.Int32)]
        public ParameterInfoFlags Options { get; set; }

        /// <summary>
        /// Gets or sets the minimum size.
        /// </summary>
        /// <value>The minimum size.</value>
        [ClassicSource("//labview/branches/2010/dev/source/panel/heapsaveload.h#7", Symbol = "kExtFuncParamMinSize")]
        [HeapTagName(HeapTagName.ActiveDiagram)]
        [TagDataType(TagDataType.String)]
        public string MinimumSize { get; set; }

        /// <summary>
        /// Gets or sets the type of the user defined refnum.
        /// </summary>
        /// <value>The type of the user defined refnum.</value>
        public QualifiedName? UserDefinedRefnumName
        {
            // Derived from ParameterType: null unless the type is a refnum parameter type.
            get { return (ParameterType as RefnumParameterType)?.RefnumQualifiedName; }
            // Assignments are ignored, since the value always comes from ParameterType.
            set { }
        }

        /// <summary>
        /// Gets or sets the name of the parameter.
        /// </summary>
        /// <value>The name of the parameter.</value>
        internal string ParameterName { get; set; }

        /// <summary>
        /// Gets or sets the parameter type.
        /// </summary>
        /// <value>The parameter type.</value>
        internal ExternalFunctionParameterType ParameterType { get; set; }

        /// <summary>
        /// The class responsible for finding and caching the parameter type
        /// </summary>
        internal SharedLibraryParameterTypeConversion ParameterTypeDefinitionNameResolver { get; set; }

        /// <summary>
        /// Gets a value indicating whether this instance is constant.
        /// </summary>
        /// <value><c>true</c> if this instance is constant; otherwise, <c>false</c>.</value>
        internal bool IsConst
        {
            // True when the Constant bit is set in Options, whatever the other option bits hold.
            get { return (Options & ParameterInfoFlags.Constant) != 0; }
        }
    }
}
