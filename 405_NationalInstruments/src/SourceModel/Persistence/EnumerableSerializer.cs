using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Linking;

namespace NationalInstruments.SourceModel.Persistence
{
    /// <summary>
    /// Serializes a sequence of values as one attribute string.
    /// </summary>
    public abstract class EnumerableSerializer<T>
    {
    }
}
