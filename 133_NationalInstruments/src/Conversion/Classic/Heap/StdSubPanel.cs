using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Provides conversion from classic SubPanel to the class represented by
    /// Controls.SourceModel.FrontPanelControlModel.
    /// </summary>
    [ClassIDAttribute(ClassID.StdSubPanel)]
    public class StdSubPanel : DataDisplay
    {
        /// <summary>
        /// Stores the SubPanelFlags which indicates whether the connected type should be a SubVI Node.
        /// </summary>
        [HeapTagNameAttribute(HeapTagName.SubPanelFlags)]
        [TagDataTypeAttribute(TagDataType.Int32)]
        public int SubPanelFlags { get; set; }

        /// <summary>
        /// Control reference nodes are not converted for subpanels.
        /// </summary>
        internal override bool IsControlReferenceNodeConversionSupported => false;
    }
}
