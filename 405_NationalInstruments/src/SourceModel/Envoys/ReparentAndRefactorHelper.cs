using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.Linking;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Moves envoys to a new parent and updates what refers to them.
    /// </summary>
    public class ReparentAndRefactorHelper
    {
    }
}
