using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Linking
{
    /// <summary>
    /// The scopes under a target. Written new (declared in no part): 351's integration nodes look for a file of the same
    /// name under a mirroring target.
    /// </summary>
    public static class TargetScopeExtensions
    {
        extension(ITargetScope targetScope)
        {
            /// <summary>
            /// Gets the scopes that resolve names under the target: the target's own scope first, then the scopes of the
            /// scoping envoys below it (its components and libraries), each once.
            /// </summary>
            public IEnumerable<IQualifiedScope> ChildScopes =>
                new IQualifiedScope[] { targetScope }
                    .Concat(targetScope.AllQualifiedTargets.Select(envoy => envoy.GetScopeService()?.Scope).Where(scope => scope != null))
                    .Distinct()
                    .ToList();
        }
    }
}
