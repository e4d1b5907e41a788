using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Linking;

namespace NationalInstruments.SourceModel.Persistence
{
    /// <summary>
    /// The result of parsing a model.
    /// </summary>
    public class ModelParserResult
    {
    }
}
