using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// View model for <see cref="NationalInstruments.VI.SourceModel.FlattenToXML"/>
    /// </summary>
    public sealed class FlattenToXMLViewModel : NodeViewModel
    {
        /// <summary>
        /// Creates a new instance of FlattenToXMLViewModel
        /// </summary>
        public FlattenToXMLViewModel(FlattenToXML element) : base(element)
        {
        }

        /// <inheritdoc/>
        protected override ResourceUri ForegroundUri => new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/FlattenToXML");
    }
}
