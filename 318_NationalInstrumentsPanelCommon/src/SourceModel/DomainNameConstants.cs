namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Only holds constants. It is sealed, but it still has the implicit public constructor.
    /// </summary>
    internal sealed class DomainNameConstants
    {
        /// <summary>
        /// Domain name for NI controls
        /// </summary>
        internal static readonly string ControlsDomain = "NI.Controls.LabVIEW.Design";
    }
}
