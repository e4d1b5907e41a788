using System.Collections.Generic;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;

namespace NationalInstruments.Restricted.MultirateDiagram.CoreGen.Actors.DFT
{
    /// <summary>
    /// The DFT IP node as its DFIR node and its configuration dialog read and set it.
    /// </summary>
    public interface IXilinxDft
    {
        string ConfigurationDialogTitle { get; }

        ITransactedProperty<bool> Forward { get; }

        IDftTransformLengthProperty TransformLength { get; }

        ITransactedMinMaxProperty<uint> DataWidth { get; }
    }

    /// <summary>
    /// The DFT's transform length: one of the lengths the core supports, also set by its index among them.
    /// </summary>
    public interface IDftTransformLengthProperty : ITransactedProperty<int>
    {
        int Index { get; set; }

        IEnumerable<int> ValidValues { get; }
    }
}
