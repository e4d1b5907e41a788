using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Linking;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A transaction rule that handles the items of a transaction together, after they were made.
    /// </summary>
    public abstract class BatchRule
    {
    }
}
