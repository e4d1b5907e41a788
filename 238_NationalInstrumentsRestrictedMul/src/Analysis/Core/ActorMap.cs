/*
 * Maps each TActor key to its analysis vertex through a plain dictionary with no added behavior.
 */
using System.Collections.Generic;

namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    public class ActorMap<TActor> : Dictionary<TActor, IAnalysisVertex>, IActorMap<TActor>
    {
        public ActorMap()
        {
        }
    }
}
