/*
 * Maps the two digital viewer proxy type ids to built-in data types, a digital table and a digital
 * waveform, and returns ValriTor.Unset for any other id so the caller can tell the id was not
 * resolved here.
 */
using NationalInstruments.DataTypes;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Describes proxy types of the DigitalWaveformViewer and DigitalTableViewer
    /// </summary>
    [ExportDiagramTypeIdResolverAttribute("DigitalTableProxy_Value")]
    [ExportDiagramTypeIdResolverAttribute("DigitalWaveformViewerProxy_Value")]
    public class DigitalViewerProxyTypeResolver : IDiagramTypeIdResolver
    {
        /// <inheritdoc />
        public ValriTor ResolveType(string typeId)
        {
            switch (typeId)
            {
                case "DigitalTableProxy_Value":
                    return PFTypes.DigitalTable;
                case "DigitalWaveformViewerProxy_Value":
                    return PFTypes.DigitalWaveform;
                default:
                    return ValriTor.Unset;
            }
        }
    }
}
