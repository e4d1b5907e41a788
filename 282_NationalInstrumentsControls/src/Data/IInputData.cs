// Written new: declared nowhere in the tree; the waveform input data managers implement it.
using System.Collections.Generic;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure;

namespace NationalInstruments.Controls.Data
{
    /// <summary>
    /// The data that the user draws on a writable graph along one axis.
    /// </summary>
    internal interface IInputData
    {
        IBuffer GetData();
        int AddData(double relativeValue, PlotAreaMouseAction mouseAction, int? insertionIndex, ref IList<int> removedIndices);
    }
}
