using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Linking;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// How a new element is created (new, parsed, copied) and the services it is created with.
    /// </summary>
    public interface IElementCreateInfo : IQueryService
    {
    }
}
