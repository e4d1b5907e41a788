// Written new: declared nowhere in the tree; the graphs implement it explicitly with these members.
using System.Collections.Generic;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Primitives;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// The graph that the default data processor hands its processed data, scales and metadata to.
    /// </summary>
    internal interface IDefaultDataProcessorTarget
    {
        Trait DecomposeOption { get; }
        void RefreshPlots(IndexSet plotIndices);
        void UpdateMetadata(int plotIndex, ExtendedPropertyDictionary metadata);
        void UpdatePlotScales(int plotIndex, IList<IScale> scales);
    }
}
