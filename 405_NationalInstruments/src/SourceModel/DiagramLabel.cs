using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Linking;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A label on a diagram.
    /// </summary>
    public class DiagramLabel : Content
    {
    }
}
