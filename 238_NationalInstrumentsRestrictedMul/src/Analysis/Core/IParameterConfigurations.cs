using System.Collections.Generic;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    /// <summary>
    /// The diagram's parameter configurations (ParameterConfigurations): each configuration's index and the value of each
    /// parameter in it.
    /// </summary>
    public interface IParameterConfigurations
    {
        IDictionary<int, IDictionary<ContentId, int>> AllConfigurations { get; }
    }
}
