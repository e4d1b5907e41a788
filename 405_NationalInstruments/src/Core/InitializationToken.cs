using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Linking;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Follows the progress of an initialization and lets it be interrupted.
    /// </summary>
    public class InitializationToken
    {
    }
}
