using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Linking;

namespace NationalInstruments.Core
{
    /// <summary>
    /// The features of the running application, which decide which files it can open.
    /// </summary>
    public interface IApplicationFeatureSet
    {
    }
}
