using NationalInstruments.Composition;

namespace NationalInstruments.Restricted.Conversion.Classic.ConversionWizard
{
    /// <summary>
    /// Configures a composition host once it has been created.
    /// </summary>
    internal interface IHostConfiguration
    {
        /// <summary>
        /// Called when the host has been created.
        /// </summary>
        /// <param name="host">The created host.</param>
        void OnHostCreated(ICompositionHost host);
    }
}
