using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Linking;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Moves elements out of the way of an element that grew.
    /// </summary>
    public class MakeSpaceHelper
    {
    }
}
