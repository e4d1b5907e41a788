using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.Linking;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// The load of a source file: its envoy and the error it failed with.
    /// </summary>
    public class SourceFileLoadInfo
    {
    }
}
