/*
 * Exposes a scan-from node's terminals: format string, error in and out, default values and value
 * outputs, along with its number of chunks.
 */
using System.Collections.Generic;

namespace NationalInstruments.Dfir
{
    public interface IScanFromNode
    {
        Terminal FormatStringTerminal { get; }

        Terminal ErrorInTerminal { get; }

        Terminal ErrorOutTerminal { get; }

        IEnumerable<Terminal> DefaultValueTerminals { get; }

        IEnumerable<Terminal> ValueOutTerminals { get; }

        int NumberOfChunks { get; }
    }
}
