using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Provides some services related to building a discovery palette from hardware.
    /// </summary>
    internal interface IDiscoveryPalette
    {
        /// <summary>
        /// Gets the XML string that corresponds to all the hardware symbols in a hardware.
        /// </summary>
        /// <remarks>
        /// Each symbol is represented by a PaletteElement (i.e. "Number" for SystemID, "Number 2" for SystemSoftwareVesrion).
        /// </remarks>
        /// <param name="content">The hardware Content.</param>
        /// <returns>XML String.</returns>
        string GetPaletteXmlForHardware(ISystemModelContent content);

        /// <summary>
        /// Gets the XML string that corresponds to a series of hardware contents.
        /// </summary>
        /// <remarks>
        /// Each symbol is represented by a PaletteElement (i.e. "Number" for SystemID, "Number 2" for SystemSoftwareVesrion).
        /// </remarks>
        /// <param name="contents">The hardware Contents.</param>
        /// <returns>XML String.</returns>
        string GetPaletteXmlForHardware(System.Collections.Generic.IEnumerable<ISystemModelContent> contents);

        /// <summary>
        /// Gets the discovered <see cref="ISystemModelContent"/> that corresponds to a certain palette element (discovered address).
        /// </summary>
        /// <param name="paletteAddress">The address from the palette (i.e. "Number" for SystemID, "Number 2" for SystemSoftwareVesrion).</param>
        /// <returns>The corresponding <see cref="ISystemModelContent"/>.</returns>
        ISystemModelContent GetDiscoveredContentFromPaletteAddress(string paletteAddress);

        /// <summary>
        /// Returns the symbol address for a hardware content ("SystemID" for example).
        /// </summary>
        /// <param name="content">The hardware content</param>
        /// <returns>The symbol address for the hardware content.</returns>
        string GetAddressString(ISystemModelContent content);

        /// <summary>
        /// Gets the unique ID for a hardware symbol.
        /// </summary>
        /// <param name="content">The hardware content</param>
        /// <returns>The unique id for a hardware content.</returns>
        string GetUniqueId(ISystemModelContent content);

        /// <summary>
        /// Gets the unique system Id that refers to the corresponding system descriptor file.
        /// </summary>
        /// <param name="systemController">The system to find the ID for.</param>
        /// <returns>Unique System Id.</returns>
        string GetUniqueSystemId(ISystemModelContent systemController);
    }
}
