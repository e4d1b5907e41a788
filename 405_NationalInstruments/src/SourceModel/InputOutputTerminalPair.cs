using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Linking;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The input and output terminals of a node to connect on insert.
    /// </summary>
    public struct InputOutputTerminalPair
    {
    }
}
