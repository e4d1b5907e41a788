using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Linking;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The model of a placeholder shown while an item is dragged.
    /// </summary>
    public interface IDragDropPlaceholderModel
    {
    }
}
