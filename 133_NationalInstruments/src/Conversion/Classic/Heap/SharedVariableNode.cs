using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Linker;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// A LabVIEW shared variable node
    /// </summary>
    [ClassID(ClassID.SharedVariable)]
    public class SharedVariableNode : Node
    {
        /// <summary>
        /// These three fields are filled lazily together on first access to VariableInfo or
        /// IsRelative.
        /// </summary>
        private HeapToVariableLinkRefBase _linkRef;
        private VariableLinkerInfo _variableInfo;
        private bool _isRelative;

        /// <summary>
        /// Gets properties about where/how to find the target variable. This will be
        /// null if the shared variable is autolinked.
        /// </summary>
        public VariableLinkerInfo VariableInfo
        {
            get
            {
                // If no link reference is found the lookup repeats on each access, and
                // VariableInfo stays null and IsRelative false.
                if (_linkRef == null)
                {
                    _linkRef = this.FindLinkRefs<HeapToVariableLinkRefBase>(LinkObjType.BlockDiagramLinkObj).FirstOrDefault();
                    if (_linkRef != null)
                    {
                        _variableInfo = _linkRef.VariableSaveInfoImplementation.VariableSaveInfoImplementation.VariableLinkerInfo;
                        // Relative linking is decided only by the concrete link reference type.
                        _isRelative = _linkRef is HeapToRelativeVariableLinkRef;
                    }
                }
                return _variableInfo;
            }
        }

        /// <summary>
        /// Indicates if this variable should be found relative to the VI or explicitly
        /// at the given location
        /// </summary>
        public bool IsRelative
        {
            get
            {
                if (_linkRef == null)
                {
                    _linkRef = this.FindLinkRefs<HeapToVariableLinkRefBase>(LinkObjType.BlockDiagramLinkObj).FirstOrDefault();
                    if (_linkRef != null)
                    {
                        _variableInfo = _linkRef.VariableSaveInfoImplementation.VariableSaveInfoImplementation.VariableLinkerInfo;
                        _isRelative = _linkRef is HeapToRelativeVariableLinkRef;
                    }
                }
                return _isRelative;
            }
        }

        /// <summary>
        /// Gets or sets the CustomRule. Added string length prefix removed
        /// </summary>
        [HeapTagName(HeapTagName.SharedVariableCustomRule)]
        [TagDataType(TagDataType.String)]
        public string CustomRule { get; set; }

        /// <summary>
        /// Gets or sets the value indicating whether this is a read or write node
        /// </summary>
        [HeapTagName(HeapTagName.SharedVariableNodeWrite)]
        [TagDataType(TagDataType.FirstType)]
        public bool Write { get; set; }

        /// <summary>
        /// Gets or sets the value indicating whether this node is configured to
        /// show the timestamp
        /// </summary>
        [HeapTagName(HeapTagName.SharedVariableNodeShowTimestamp)]
        [TagDataType(TagDataType.FirstType)]
        public bool ShowTimestamp { get; set; }

        /// <summary>
        /// Gets or sets the name of the variable
        /// </summary>
        [HeapTagName(HeapTagName.SharedVariableNodeName)]
        [TagDataType(TagDataType.String)]
        public string Name { get; set; }

        // Private Data
        /// <summary>
        /// Gets or sets the index of the DSO in the VI object pointer table
        /// </summary>
        [HeapTagName(HeapTagName.SharedVariableNodePrivDataDSO)]
        [TagDataType(TagDataType.Int32)]
        public int PrivDataDSO { get; set; }

        /// <summary>
        /// Gets or sets the index of the TMI in the VI object pointer table
        /// </summary>
        [HeapTagName(HeapTagName.SharedVariableNodePrivDataTMI)]
        [TagDataType(TagDataType.Int32)]
        public int PrivDataTMI { get; set; }

        /// <summary>
        /// Shared variable nodes are only reported; their properties are read but not converted.
        /// </summary>
        internal override Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            NotImplemented(context);
            return Core.AsyncHelpers.CompletedTask;
        }
    }
}
