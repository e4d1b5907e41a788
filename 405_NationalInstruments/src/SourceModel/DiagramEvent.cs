using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Linking;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// An event of a diagram element, bound to a behavior in the generated XAML.
    /// </summary>
    public class DiagramEvent : Content
    {
    }
}
