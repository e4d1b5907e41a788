using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Linking;

namespace NationalInstruments.SourceModel.Persistence
{
    /// <summary>
    /// Reads the properties of an element from XML.
    /// </summary>
    public interface IElementPropertyParser
    {
    }
}
