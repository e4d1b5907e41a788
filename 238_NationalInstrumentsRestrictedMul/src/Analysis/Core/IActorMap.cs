using System.Collections.Generic;

namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    /// <summary>
    /// The vertex of each of the model's actors (ActorMap).
    /// </summary>
    public interface IActorMap<TActor> : IDictionary<TActor, IAnalysisVertex>
    {
    }
}
