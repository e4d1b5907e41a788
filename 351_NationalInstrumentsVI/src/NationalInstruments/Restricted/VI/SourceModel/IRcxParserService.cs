using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using NationalInstruments.SourceModel;


namespace NationalInstruments.Restricted.VI.SourceModel
{
    /// <summary>
    /// Service responsible for parsing any UDR Palette files and instantiating the UDR.
    /// </summary>
    public interface IRcxParserService
    {

        /// <summary>
        /// API which asynchronously parses any UDR paletes found in the IVirtualFileSystem and stores
        /// the ensuing UDR objects in the UDR service. Silently discards any paletes which cannot be parsed. Also
        /// notifies the UDR service that it should reparse any UDR controls already stored.
        /// </summary>
        /// <remarks>There is an implied contract to only call this once when the library is loaded, or be careful to inspect the parse task
        /// property to be certain the task is compete before calling this method again.</remarks>
        void ParseUdrDefinition();

        /// <summary>
        /// Parse a set of RCX streams to add UDR themes and artwork. If the set passed in is empty or null, all already
        /// instantiated UDRs will be rebuilt. Any streams passed in will cause all current UDRs to be discarded. 
        /// </summary>
        /// <param name="rcxStreams">The RCX streams to parse.</param>
        /// <param name="frontPanelPalette">The target front panel palette.</param>
        void ParseUdrDefinition(IEnumerable<Stream> rcxStreams, Palette frontPanelPalette);

        /// <summary>
        /// The task that parses the UDR definitions.
        /// </summary>
        Task ParseTask
        {
            // Callers of the parameterless ParseUdrDefinition should see this task complete before
            // calling that method again.
            get;
        }
    }
}
