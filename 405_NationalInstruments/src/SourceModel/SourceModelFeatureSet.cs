using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Linking;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The features a file needs, stored with it.
    /// </summary>
    public class SourceModelFeatureSet : Element
    {
    }
}
