using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Linking;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A point in the coordinates of a diagram.
    /// </summary>
    public struct DiagramPoint
    {
    }
}
