using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Linking;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A connection to make when a node is inserted on a wire segment.
    /// </summary>
    public class ConnectionForInsert
    {
    }
}
