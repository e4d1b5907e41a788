using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.MocCommon;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// View model for <see cref="NationalInstruments.VI.SourceModel.UnflattenFromXML"/>
    /// </summary>
    public sealed class UnflattenFromXMLViewModel : NodeViewModel
    {
        /// <summary>
        /// Creates a new instance of UnflattenFromXMLViewModel
        /// </summary>
        public UnflattenFromXMLViewModel(UnflattenFromXml element) : base(element)
        {
        }

        /// <inheritdoc/>
        protected override ResourceUri ForegroundUri => new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/UnflattenFromXML");
    }
}
