using System.Threading.Tasks;
using System.IO;
using System.Collections.Generic;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.VI.SourceModel
{
    /// <summary>
    /// Interface for the RCX Parser Service
    /// </summary>
    public interface IRcxParserService
    {
        /// <summary>
        /// Gets the Parse Task.  Useful for checking errors after a call to <see cref="ParseUdrDefinition()"/>
        /// </summary>
        Task? ParseTask { get; }

        /// <summary>
        /// Begin asynchronous parsing of the UDR definition(s).  Deserialization and subsequent error checking are complete when the <see cref="ParseTask"/> is completed.
        /// </summary>
        void ParseUdrDefinition();

        /// <summary>
        /// Begin asynchronous parsing of the UDR definition(s).  Deserialization and subsequent error checking are complete when the <see cref="ParseTask"/> is completed.
        /// </summary>
        /// <param name="rcxStreams">Contents from a .rcx file representing a User Defined Record</param>
        /// <param name="frontPanelPalette">Optional palette from the RCX file to show information popups, changes behavior with control type</param>
        /// <param name="udrNamespaceTracksFileName">Whether or not to use the UDR file name syncing behavior</param>
        void ParseUdrDefinition(IEnumerable<Stream> rcxStreams, Palette? frontPanelPalette, bool udrNamespaceTracksFileName);
    }
}
